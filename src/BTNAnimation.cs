/*
 * Starts a 0.45-second bounce tween chosen by type, then calls the named method on the callback
 * target when it ends.
 */
using UnityEngine;


public class BTNAnimation {
	public static void Play(ASMBTN_AnimType _animtype, GameObject anim_target, GameObject cb_target, string _functionName) {
		switch(_animtype) {
			case ASMBTN_AnimType.TOUCH_BOUNCE:
				// Grows from 75% of current x and y scale, so 2.0 starts at 1.5.
				iTween.ScaleFrom(anim_target, iTween.Hash("x", anim_target.transform.localScale.x * 0.75f, "y", anim_target.transform.localScale.y * 0.75f, "time", 0.45f, "easetype", iTween.EaseType.easeOutBounce, "oncompletetarget", cb_target, "oncomplete", _functionName));
				break;
			case ASMBTN_AnimType.LEFT_BOUNCE:
				// Slides in from a quarter widget width left; width 200 starts 50 units left.
				iTween.MoveFrom(anim_target, iTween.Hash("x", anim_target.transform.localPosition.x - anim_target.GetComponent<UIWidget>().width * 0.25f, "isLocal", true, "time", 0.45f, "easetype", iTween.EaseType.easeOutBounce, "oncompletetarget", cb_target, "oncomplete", _functionName));
				break;
			case ASMBTN_AnimType.RIGHT_BOUNCE:
				// Same slide, starting a quarter width to the right.
				iTween.MoveFrom(anim_target, iTween.Hash("x", anim_target.transform.localPosition.x + anim_target.GetComponent<UIWidget>().width * 0.25f, "isLocal", true, "time", 0.45f, "easetype", iTween.EaseType.easeOutBounce, "oncompletetarget", cb_target, "oncomplete", _functionName));
				break;
		}
	}
}
