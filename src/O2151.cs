using System;
using System.Collections.Generic;
using UnityEngine;

public class DarkenModel : O486 {
	private List<ScrollingMenuPanel> events;		// events
	private O730 blocker;
	private float targetAlpha, currentAlpha;

	public DarkenModel() {
		events = new List<ScrollingMenuPanel>();
	}
	
	public bool isIdle() {
		if ( targetAlpha == currentAlpha && targetAlpha == 0 ) {
			return true;
		}
		return false;
	}

	public void createBlocker(float width, float height) {
		if ( blocker == null ) {
			CItem blockerTexture = new CItem ();
			Texture2D shadeBlockerTexture = blockerTexture.Normal_BlockTexture (0, 0, 0, 180);
			Futile.atlasManager.O60 ("SHADE_BLOCKER_TEXTURE_SMALL", shadeBlockerTexture);
			blocker = new O730 ("SHADE_BLOCKER_TEXTURE_SMALL");
			blocker.O763 (new Vector2(0f, 0f));
			blocker.O746 = width;
			blocker.O747 = height;
		}
	}
	
	public void push(ScrollingMenuPanel dialogEvent) {
		targetAlpha = 1;
		if ( O487.Count == 0 ) {
			AddChild (blocker);		// blocker
		}
		events.Add (dialogEvent);
		
		AddChild (dialogEvent);
		dialogEvent.lockScrolling();
	}
	
	public void pop() {
		ScrollingMenuPanel dialogEvent = O1410.Pop<ScrollingMenuPanel>(events);
		dialogEvent.unlockScrolling();
		
		O498 (dialogEvent);
		if ( O487.Count == 1 ) {		// last is the blocker
			targetAlpha = 0;
			currentAlpha = 1;
		}
	}

	private void slew() {
		if ( blocker == null ) {
			return;
		}
		
		float slewDelta;
		slewDelta = targetAlpha - currentAlpha;
		
		float diff = (float)Math.Abs(slewDelta);
		if (diff < 0.01f) {
			currentAlpha = targetAlpha;		// end
			if ( targetAlpha == 0 && O487.Count == 1 ) {		// last is the blocker
				O498 (blocker);
			}
			slewDelta = 0;		// last
		}
		
		currentAlpha += (slewDelta) * 0.1f;		// ease_in
		blocker.alpha = currentAlpha;
	}
	
	public void processEvents() {
		slew ();

		int count = events.Count;
		if ( count > 0 ) {
			ScrollingMenuPanel event_event = events[count - 1];
			event_event.process();
		}
	}
}
