/*
 * Handles presses on a spin-related button. A hold of three seconds or more toggles the root's
 * AutoPlay, and on ButtonSpin it also starts a game. A short press on ButtonSpin starts a game,
 * while on other buttons it requests a stop. After either path the root rechecks its auto button
 * status.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


public	class		UIGame25AutoSpin : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    private float time = -1;
    private float pushTime = -1;
    private float downTime = -1;

	void		Update()
	{
		if(time != -1)
        {
            // pushTime is measured only here, so the release handler sees the hold duration as of
            // the last frame. After three seconds tracking stops, but pushTime stays at or above
            // 3.
            pushTime = Time.time - time;
            if(pushTime >= (float)3)
            {
                time = -1;
            }
        }
	}

	void		Start()
	{
	}

	public		void OnPointerDown(PointerEventData eventData)
	{
        time = Time.time;
        downTime = Time.time;
	}

	public		void OnPointerUp(PointerEventData eventData)
	{
        time = -1;
        if(pushTime >= (float)3)
        {
            if(base.name == "ButtonSpin")
            {
                UIGame25Root.GetInstance().SendGameStart();
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetLormelixGemsSound(ClipType.LormelixGems_GAME_AUTOSTART));
            }
            if(UIGame25Root.GetInstance().AutoPlay)
            {
                UIGame25Root.GetInstance().AutoPlay = false;
            }
            else
            {
                UIGame25Root.GetInstance().AutoPlay = true;
            }
            // Resetting pushTime keeps the next short press from being read as a long one before
            // Update measures it again.
            pushTime = -1;
        }
        else
        {
            if(base.name == "ButtonSpin")
            {

                UIGame25Root.GetInstance().SendGameStart();
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetLormelixGemsSound(ClipType.LormelixGems_GAME_START));
            }
            else
            {
                if(UIGame25Root.GetInstance().stop == UIGame25Root.stopConfig.click)
                {
                    if(Time.time - downTime <= 3)
                    {
                        // The state becomes noClick before stopping, so later taps do nothing
                        // until the state is click again.
                        UIGame25Root.GetInstance().stop = UIGame25Root.stopConfig.noClick;
                        UIGame25Root.GetInstance().StopGameOper();
                    }
                }
            }
        }
        UIGame25Root.GetInstance().CheckAutoBtnStatus();
	}
}
