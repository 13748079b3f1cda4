/*
 * Drives a tutorial overlay made of left, right and unit speech bubbles, a short message, and a
 * full-screen background, each filled with localized text. Showing a bubble or the short message
 * disables the background, while the lockdown message makes it opaque black. StartFadeInBack
 * instead fades the background from transparent to black over a given time. The unit bubble loads
 * an icon sprite, keeps that resource until the bubble is hidden or the object is destroyed, and
 * stores a callback that OnUnitView invokes.
 */
namespace Evtedor.Gui.Controllers
{
	using System;
	using System.Collections;
	using Elravan.Gui;
	using Elravan.Locale;
	using Elravan.Resources;
	using Elravan.Common.Resources;
	using UnityEngine;
	using UnityEngine.UI;

	public class TutorialDialog : MonoBehaviour
	{
		[SerializeField] private GameObject _speechBubbleLeft;
		[SerializeField] private Text _speechBubbleTextLeft;
		
		[SerializeField] private GameObject _speechBubbleRight;
		[SerializeField] private Text _speechBubbleTextRight;
		
		[SerializeField] private GameObject _shortMessage;
		[SerializeField] private Text _shortMessageText;
		
		[SerializeField] private Image _background;
		
		[SerializeField] private GameObject _speechBubbleUnitLeft;
		[SerializeField] private Text _speechBubbleUnitTextLeft;
		[SerializeField] private Image _speechBubbleUnitImageLeft;		

		/// <summary>
		/// The running fade, kept so StopFadeInBack can stop it.
		/// </summary>
		IEnumerator _fadeInBlackAnimation;

		/// <summary>
		/// Icon resource of the unit bubble, disposed when that bubble is hidden.
		/// </summary>
		IResource<Sprite> _unitResource;

		private Action _onUnitView;
		
		public void ShowSpeechBubbleLeft(string text)
	    {
	        _speechBubbleLeft.SetActive(true);
	        _speechBubbleTextLeft.text = Locale.TryGet(text);
	        _background.enabled = false;
	    }

	    public void HideSpeachBubbleLeft()
	    {
	        // The Hide methods check for null, so they can run when an object is unassigned or
	        // already destroyed.
	        if (_speechBubbleLeft != null)
	        {
	            _speechBubbleLeft.SetActive(false);
	        }
	    }
		
		public void ShowSpeechBubbleRight(string text)
	    {
	        _speechBubbleRight.SetActive(true);
	        _speechBubbleTextRight.text = Locale.TryGet(text);
	        _background.enabled = false;
	    }

	    public void HideSpeachBubbleRight()
	    {
	        if (_speechBubbleRight != null)
	        {
	            _speechBubbleRight.SetActive(false);
	        }
	    }

	    public void ShowShortMessage(string text)
	    {
	        _shortMessage.SetActive(true);
	        _shortMessageText.text = Locale.TryGet(text);
	        _background.enabled = false;
	    }

	    public void HideShortMessage()
	    {
	        if (_shortMessage != null)
	        {
	            _shortMessage.SetActive(false);
	        }
	    }
		
		public void ShowLockDownMessage(string text)
	    {
	        _shortMessage.SetActive(true);
	        _shortMessageText.text = Locale.TryGet(text);
	        _background.enabled = true; 
	        _background.color = Color.black;
	    }

	    public void HideLockDownMessage()
	    {
	        if (_shortMessage != null)
	        {
	            _shortMessage.SetActive(false);
	        }
	        if (_background != null)
	        {
	            _background.enabled = false;
	        }
	    }

		public void StartFadeInBack(float time)
		{
	        // Any running fade is stopped first, so only one fade runs at a time.
	        StopFadeInBack();
	        _fadeInBlackAnimation = FadeInBlackAnimation(time);
	     
	        StartCoroutine(_fadeInBlackAnimation);
		}

		public void StopFadeInBack()
		{
	        if (_fadeInBlackAnimation != null)
	        {
	            StopCoroutine(_fadeInBlackAnimation);
	            _fadeInBlackAnimation = null;
	        }

	        _background.enabled = false;
		}

		IEnumerator FadeInBlackAnimation(float time)
		{
			// Alpha rises in proportion to elapsed time; for example, 0.5 s into a 2 s fade gives
			// alpha 0.25. If time is 0 or less, the loop is skipped and the color is set straight
			// to black.
			for (float timePass = 0; timePass < time; timePass += Time.deltaTime)
			{
				_background.color = Color.Lerp(new Color(0f,0f,0f,0f), Color.black, timePass / time);	
				yield return null;
			}
			// The loop can end before alpha reaches 1, so opaque black is set explicitly at the
			// end.
			_background.color = Color.black;
		}

		void OnDestroy()
	    {
	        // Releases the unit icon resource when the overlay is destroyed.
	        HideSpeachBubbleUnitLeft();
	    }
		
		public void ShowSpeechBubbleUnitLeft(string text, string icon, Action onUnitView)
		{
			_onUnitView = onUnitView;
			
			_speechBubbleUnitLeft.SetActive(true);
			_speechBubbleUnitTextLeft.text = Locale.TryGet(text);
			_background.enabled = false;

			_unitResource = ResourceStorage.Instance.Get<Sprite>( icon );
			_unitResource.GetAsset( (sprite) =>
			{
				_speechBubbleUnitImageLeft.sprite = sprite;
				_speechBubbleUnitImageLeft.SetNativeSize();
			} );
		}

		public void HideSpeachBubbleUnitLeft()
		{
			if (_speechBubbleUnitLeft != null)
			{
				_speechBubbleUnitLeft.SetActive(false);
			}
			
			if( _unitResource != null )
			{
				_unitResource.Dispose();
				_unitResource = null;
			}
		}

		public void OnUnitView()
		{
			// Runs the callback stored by ShowSpeechBubbleUnitLeft.
			_onUnitView(); 
		}
	}
}
