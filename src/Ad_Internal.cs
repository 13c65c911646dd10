using UnityEngine;

/// <summary>
/// In-house back end for the shared ad base. It lists only square, and its advert is the image and
/// link set in the inspector.
/// </summary>
public class Ad_Internal : CYRETIX.Ad_Base
{
	public Texture2D t_Image;
	public string str_URL = string.Empty;
	
	private void Awake()
	{
		l_AdTypes = new System.Collections.Generic.List<CYRETIX.AdType>();
		l_AdTypes.Add( CYRETIX.AdType.Square );
		
		PrepareStatuses();
		
		b_ReadyToLoad = true;
	}
	
	public override void LoadSquare()
	{
		// Without an image the load is kept as Tried, so IsDoneLoading still turns true.
		SetAdStatus( CYRETIX.AdType.Square, ( t_Image != null ) ? CYRETIX.AdStatus.Loaded : CYRETIX.AdStatus.Tried );
	}
	
	public override Texture2D GetSquareTexture() { return t_Image; }
	public override string GetSquareURL() { return str_URL; }
}
