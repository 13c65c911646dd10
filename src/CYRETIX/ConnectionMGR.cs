/*
 * Reports internet as present unless Unity's reachability says NotReachable.
 */
using UnityEngine;

namespace CYRETIX
{
	public class ConnectionMGR
	{
		static public bool HasInternet
		{
			get { return Application.internetReachability != NetworkReachability.NotReachable; }
		}
	}
}
