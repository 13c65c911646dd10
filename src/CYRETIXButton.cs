/*
 * Base button that sizes a trigger collider to its widget and plays an optional click sound. It
 * then broadcasts str_Command to go_Target, either directly or after a BTNAnimation. Setup runs in
 * Awake, or lazily from ToggleActive.
 */
using UnityEngine;

public class CYRETIXButton : MonoBehaviour
{
	public GameObject go_Target;
	public ASMBTN_AnimType m_AnimType;
	public GameObject go_AnimTarget;
	public bool b_AnimOnGO;
	
	protected BoxCollider m_Box;
	
	protected UIWidget m_Widget;
	public UIWidget m_Icon;
	public UILabel m_Label;
	
	public string str_Command = string.Empty;
	
	public string str_SoundToPlay = string.Empty;
	public bool b_Unique = true;
	
	protected bool b_Active;
	
	private bool b_Setup;
	
	void Awake()
    {
		Setup();
	}
	
	protected virtual void Setup()
    {
		m_Box = GetComponent< BoxCollider >();
		
		if ( m_Box == null )
        {
			m_Box = gameObject.AddComponent< BoxCollider >();
		}
		m_Box.isTrigger = true;
		
		// A child named Box supplies the widget when present; otherwise the widget must be on this
		// object.
		if ( transform.Find( "Box" ) )
        {
			m_Widget = transform.Find( "Box" ).GetComponent< UIWidget >();
		}
		else
        {
			m_Widget = GetComponent< UIWidget >();
		}
		
		if ( transform.Find( "Icon" ) )
        {
			m_Icon = transform.Find( "Icon" ).GetComponent< UIWidget >();
		}
		
		if ( transform.Find( "Label" ) )
        {
			m_Label = transform.Find( "Label" ).GetComponent< UILabel >();
		}
		
		// The collider matches the widget: a 120 by 40 widget gives a box of (120, 40, 1).
		Vector3 size = Vector3.zero;
		size.x += m_Widget.width;
		size.y += m_Widget.height;
		size.z = 1.0f;
		
		m_Box.size = size;
		
		if ( go_AnimTarget == null )
        {
			go_AnimTarget = m_Widget.gameObject;
		}
		
		b_Setup = true;
	}
	
	protected void PlayClickSFX()
	{
		if ( str_SoundToPlay != string.Empty )
		{
			AudioStore.Play( str_SoundToPlay );
		}
	}
	
	protected virtual void OnClick()
    {
		PlayClickSFX();
		
		if ( m_AnimType == ASMBTN_AnimType.None )
		{
			DoClickAction();
		}
		else
        {
			if ( b_AnimOnGO )
			{
				go_AnimTarget = gameObject;
			}
			// The animation receives this object and the method name DoClickAction, instead of the
			// action running here.
			BTNAnimation.Play( m_AnimType, go_AnimTarget, gameObject, "DoClickAction" );
		}
	}
	
	protected virtual void DoClickAction()
    {
		BM();
	}

	public void ToggleActive( bool _b )
    {
		if ( ! b_Setup )
		{
			Setup();
		}
		
		b_Active = _b;
		
		m_Box.enabled = _b;
		// Inactive buttons stop receiving clicks and fade to a quarter alpha.
		m_Widget.alpha = _b ? 1.0f : 0.25f;
	}
	
	protected void BM()
    {
		if ( go_Target != null )
        {
			// BroadcastMessage reaches go_Target and all of its children.
			go_Target.BroadcastMessage( str_Command );
		}
		else
        {
			St.Log( name + " can't BM without a go_Target!" );
		}
	}
				
	public virtual void Toggle( bool _b )
    {
		m_Box.enabled = _b;
		GetComponent< UIPanel >().enabled = _b;
	}

	void Update()
    {
	
	}
}
