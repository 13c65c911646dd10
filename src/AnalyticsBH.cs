/*
 * Logs an event, then sends it as a hit whose label joins content and scene name.
 */
using UnityEngine;

public class AnalyticsBH : MonoBehaviour {
	public static void SendEvent(string _name, string _action, string _content, string _scenename) {
		St.Log("SendEvent! " + _name + " " + _action + " " + _content + " " + _scenename);
		Analytics.gua.sendEventHit(_name, _action, _content + " - " + _scenename, -1);
	}
}
