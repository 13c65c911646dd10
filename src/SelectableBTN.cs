/*
 * Button variant that dims its icon and label to 0.1 alpha when not selected, and ignores clicks
 * while selected.
 */
using UnityEngine;

public class SelectableBTN : CYRETIXButton
{
	private bool b_Selected;

	public void ToggleSelected( bool _b )
    {
		b_Selected = _b;
		
		if ( m_Icon != null )
		{
			m_Icon.alpha = b_Selected ? 1.0f : 0.1f;
		}
		if ( m_Label != null )
		{
			m_Label.alpha = b_Selected ? 1.0f : 0.1f;
		}
	}
	
	protected override void OnClick()
	{
		if ( b_Selected ) { return; }
		
		DoClickAction();
		base.OnClick();
	}
}
