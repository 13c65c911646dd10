using UnityEngine;
using Xunit;

public class ButtonTests : SceneTest
{
	private Listener target;

	public ButtonTests()
	{
		Audio();
		target = Make( "Target" ).AddComponent<Listener>();
		Frames( 1 );
	}

	[Fact]
	public void ATouchPlaysTheSoundAnimatesAndThenSendsTheCommand()
	{
		GameObject go = Make( "Button" );
		Button<CYRETIXButton>( go, target.gameObject, ASMBTN_AnimType.TOUCH_BOUNCE );
		UICamera.Touch( go );
		Assert.Equal( 1, Said( "Playing click" ) );
		Assert.Equal( 0.75f, go.transform.localScale.x );
		Assert.Empty( target.heard );
		Frames( 9 );
		Assert.Equal( new[] { "command" }, target.heard );
		// Nine frames, 0.45 s at the fixed step, are expected to finish the bounce and only then
		// send the command.
		Assert.Equal( 1f, go.transform.localScale.x, 3 );
	}

	[Fact]
	public void BouncesMoveByAQuarterWidthAndNoneSendsAtOnce()
	{
		GameObject left = Make( "Left" ), right = Make( "Right" ), none = Make( "None" );
		Button<CYRETIXButton>( left, target.gameObject, ASMBTN_AnimType.LEFT_BOUNCE );
		Button<CYRETIXButton>( right, target.gameObject, ASMBTN_AnimType.RIGHT_BOUNCE );
		Button<CYRETIXButton>( none, target.gameObject, ASMBTN_AnimType.None );
		UICamera.Touch( left );
		UICamera.Touch( right );
		// -50 and 50 are a quarter of the 200-wide button to each side.
		Assert.Equal( -50f, left.transform.localPosition.x );
		Assert.Equal( 50f, right.transform.localPosition.x );
		UICamera.Touch( none );
		Assert.Equal( new[] { "command" }, target.heard );
		Frames( 9 );
		// The None button's command came at once; the two bounces add theirs once their animations
		// end.
		Assert.Equal( 3, target.heard.Count );
	}

	[Fact]
	public void AnInactiveButtonIgnoresTouchesAndOneWithoutTargetLogs()
	{
		GameObject go = Make( "Button" );
		CYRETIXButton btn = Button<CYRETIXButton>( go, null, ASMBTN_AnimType.None );
		btn.ToggleActive( false );
		UICamera.Touch( go );
		Assert.Equal( 0.25f, go.GetComponent<UIWidget>().alpha );
		Assert.Equal( 0, Said( "Playing click" ) );

		btn.ToggleActive( true );
		UICamera.Touch( go );
		Assert.Equal( 1, Said( "Button can't BM without a go_Target!" ) );
	}

	[Fact]
	public void ASelectedButtonFadesInAndIgnoresTouches()
	{
		GameObject go = Make( "Tab" );
		UIWidget icon = Make( "Icon", go ).AddComponent<UISprite>();
		UILabel label = Make( "Label", go ).AddComponent<UILabel>();
		SelectableBTN btn = Button<SelectableBTN>( go, target.gameObject, ASMBTN_AnimType.None );
		btn.ToggleSelected( false );
		Assert.Equal( new[] { 0.1f, 0.1f }, new[] { icon.alpha, label.alpha } );
		UICamera.Touch( go );
		Assert.NotEmpty( target.heard );

		target.heard.Clear();
		btn.ToggleSelected( true );
		Assert.Equal( new[] { 1f, 1f }, new[] { icon.alpha, label.alpha } );
		UICamera.Touch( go );
		Assert.Empty( target.heard );
	}

	[Fact]
	public void ASpriteButtonShowsItsPressAndActsOnlyOnAClick()
	{
		GameObject go = Make( "Sprite" );
		SpriteBTN btn = Button<SpriteBTN>( go, target.gameObject, ASMBTN_AnimType.TOUCH_BOUNCE );
		btn.spriteNames = new[] { "up", "down" };
		UICamera.Touch( go, false );
		// Touch marks the mouse up for the next frame only, so the sprite is expected to stay down
		// until Frames( 1 ) makes GetMouseButtonUp true.
		Assert.Equal( "down", go.GetComponent<UISprite>().spriteName );
		Frames( 1 );
		Assert.Equal( "up", go.GetComponent<UISprite>().spriteName );
		Assert.Empty( target.heard );

		UICamera.Touch( go );
		Assert.Equal( "up", go.GetComponent<UISprite>().spriteName );
		Assert.Equal( 1, Said( "Playing click" ) );
		Assert.Equal( new[] { "command" }, target.heard );
	}
}
