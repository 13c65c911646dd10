/*
 * Button that shows spriteNames[0] when released and spriteNames[1] when pressed, so the array
 * needs at least two entries. It runs its action only on a click that follows a press.
 */
using UnityEngine;

public class SpriteBTN : CYRETIXButton
{
	public string[] spriteNames;
	public bool b_Pressed;
	
	private UISprite m_Sprite;
	
	void OnEnable()
    {
		m_Sprite = GetComponent< UISprite >();
	}
	
	void OnPress()
    {
		if ( ! b_Pressed )
        {
			m_Sprite.spriteName = spriteNames[1];
			
			b_Pressed = true;
		}
	}
	
	protected override void OnClick()
    {	
		if ( b_Pressed )
		{
			PlayClickSFX();
			
			m_Sprite.spriteName = spriteNames[0];
			
			b_Pressed = false;
			
			DoClickAction();
		}
	}
	
	void OnMouseUp()
    {
	}
	
	void Update()
    {
		// Releasing the mouse button anywhere restores the released sprite.
		if ( b_Pressed && Input.GetMouseButtonUp( 0 ) )
        {
			b_Pressed = false;
			m_Sprite.spriteName = spriteNames[0];
		}
	}
}
