/*
 * Base for ad network adapters, keeping one AdStatus per supported AdType in two parallel lists.
 * Subclasses fill l_AdTypes, call PrepareStatuses, and update entries through SetAdStatus as loads
 * progress. The Has queries and IsDoneLoading read those statuses. The virtual load and show
 * members do nothing, or return null, unless overridden.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CYRETIX
{
	public class Ad_Base : MonoBehaviour
	{
		protected List<AdType> l_AdTypes;
		protected List<AdStatus> l_AdStats;
		protected bool b_BannerShown;
		protected bool b_ReadyToLoad;
		
		protected void PrepareStatuses()
		{
			// Entry i of l_AdStats belongs to entry i of l_AdTypes, so this must run after the
			// types are listed.
			l_AdStats = new List<AdStatus>();
			
			for ( int i = 0; i < l_AdTypes.Count; i ++ )
			{
				l_AdStats.Add( AdStatus.Asleep );
			}
		}
		
		protected void Update()
		{

		}
		
		public virtual void Load() { }
		public virtual void LoadSquare() { }
		public virtual void LoadInterstitial() { }
		public virtual void TogglePosition( AdPosition _pos ) { }
		
		public virtual Texture2D GetBannerTexture() { return null; }
		public virtual string GetBannerURL() { return null; }
		
		public virtual Texture2D GetSquareTexture() { return null; }
		public virtual string GetSquareURL() { return null; }
		
		public virtual void ToggleBanner( bool _b ) { }
		public virtual void ShowInterstitial() { }
		public virtual void ShowSquare() { }

		protected int GetAdTypeIndex( AdType _type )
		{
			for ( int i = 0; i < l_AdTypes.Count; i ++ )
			{
				if ( l_AdTypes[i] == _type )
				{
					return i;
				}
			}
			
			// -1 means this adapter does not support the type.
			return -1;
		}
		
		protected void SetAdStatus( AdType _type, AdStatus _stat )
		{
			int index = GetAdTypeIndex( _type );
			l_AdStats[index] = _stat;
		}
		
		public bool IsReadyToLoad()
		{
			return b_ReadyToLoad;
		}
		
		public bool IsDoneLoading()
		{
			// True when nothing is Loading, including when every status is still Asleep.
			return ! l_AdStats.Contains( AdStatus.Loading );
		}
		
		public bool HasBanner( bool loaded = true )
		{
			if ( l_AdTypes.Contains( AdType.Banner ) )
			{
				int index = GetAdTypeIndex( AdType.Banner );
				
				if ( loaded )
				{
					return ( l_AdStats[index] == AdStatus.Loaded );
				}
				else
				{
					// With loaded set to false, the query only reports whether the type is
					// supported.
					return true;
				}
			}
			else
			{
				return false;
			}
		}
		
		public bool HasInterstitial( bool loaded = true )
		{
			if ( l_AdTypes.Contains( AdType.Interstitial ) )
			{
				int index = GetAdTypeIndex( AdType.Interstitial );
				
				if ( loaded )
				{
					return ( l_AdStats[index] == AdStatus.Loaded );
				}
				else
				{
					return true;
				}
			}
			else
			{
				return false;
			}
		}
		
		public bool HasSquare( bool loaded = true )
		{
			if ( l_AdTypes.Contains( AdType.Square ) )
			{
				int index = GetAdTypeIndex( AdType.Square );
				
				if ( loaded )
				{
					return ( l_AdStats[index] == AdStatus.Loaded );
				}
				else
				{
					return true;
				}
			}
			else
			{
				return false;
			}
		}
	}
}
