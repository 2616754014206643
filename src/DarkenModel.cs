/*
 * Dims the screen behind a stack of modal panels. push adds a shared blocker sprite under the
 * first panel and sets it to fade in. pop removes the newest panel and starts a fade-out once only
 * the blocker is left. processEvents, called each frame, advances the fade and runs only the
 * newest panel. createBlocker must run before the first push.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DarkenModel : FContainer {
	private List<ScrollingMenuPanel> events;		// events
	private FSprite blocker;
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

	/// <summary>
	/// Builds the blocker only once, so later calls keep the first size. Anchored at its
	/// bottom-left corner, it covers width by height from the container origin.
	/// </summary>
	public void createBlocker(float width, float height) {
		if ( blocker == null ) {
			CItem textureMaker = new CItem ();
			Texture2D shadeBlockerTexture = textureMaker.Normal_BlockTexture (0, 0, 0, 180);
			Futile.atlasManager.LoadAtlasFromTexture ("SHADE_BLOCKER_TEXTURE_SMALL", shadeBlockerTexture);
			blocker = new FSprite ("SHADE_BLOCKER_TEXTURE_SMALL");
			blocker.SetAnchor (new Vector2(0f, 0f));
			blocker.width = width;
			blocker.height = height;
		}
	}
	
	public void push(ScrollingMenuPanel dialogEvent) {
		targetAlpha = 1;
		// The blocker is added only to an empty container, so it always sits beneath every panel.
		if ( childNodes.Count == 0 ) {
			AddChild (blocker);		// blocker
		}
		events.Add (dialogEvent);
		
		AddChild (dialogEvent);
		dialogEvent.lockScrolling();
	}
	
	public void pop() {
		ScrollingMenuPanel dialogEvent = ListUtil.Pop<ScrollingMenuPanel>(events);
		dialogEvent.unlockScrolling();
		
		RemoveChild (dialogEvent);
		if ( childNodes.Count == 1 ) {		// last is the blocker
			targetAlpha = 0;
			// The fade-out starts from fully opaque, even if a fade-in was still under way.
			currentAlpha = 1;
		}
	}

	private void slew() {
		if ( blocker == null ) {
			return;
		}
		
		float slewDelta;
		slewDelta = targetAlpha - currentAlpha;
		
		float diff = Math.Abs(slewDelta);
		if (diff < 0.01f) {
			currentAlpha = targetAlpha;		// end
			if ( targetAlpha == 0 && childNodes.Count == 1 ) {		// last is the blocker
				RemoveChild (blocker);
			}
			slewDelta = 0;		// last
		}
		
		// Each call closes 10% of the remaining gap, so fading in from 0 gives 0.1, then 0.19,
		// then 0.271. Within 0.01 of the target the alpha snaps to it and stops moving.
		currentAlpha += (slewDelta) * 0.1f;		// ease_in
		blocker.alpha = currentAlpha;
	}
	
	public void processEvents() {
		slew ();

		int count = events.Count;
		if ( count > 0 ) {
			ScrollingMenuPanel topEvent = events[count - 1];
			topEvent.process();
		}
	}
}
