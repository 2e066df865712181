/*
 * Gives coins to the user data and plays a reward animation. CoinRewardWithAnim reads the amount
 * from DesiredMoney and adds it to the money. It shows "+amount", briefly tweens the money image
 * and hides it after 0.8 seconds. It then counts two labels up with DoAnim while time scale is
 * forced to 1, and afterwards restores the scale and deactivates this object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class RewardResponses : MonoBehaviour {
	public GameObject MoneyImage;
	public Text TargetText, FlyText;
    public Text DesiredMoney;
    public Text TargetText1;
	// Use this for initialization
	void Start () {
		
	}
	public void CoinReward(int coin)
	{
		Main.Sington ().GetUserData ().money += coin;
	}
	public void CoinRewardWithAnim(float pesent = 1)
	{
        // int.Parse throws a FormatException if DesiredMoney does not hold a plain integer.
        int coin = int.Parse(DesiredMoney.text);
        Main.Sington ().GetUserData ().money += coin;
		if (FlyText != null)
			FlyText.text = "+" + coin;
		if (MoneyImage != null) {
			MoneyImage.GetComponent<UITween>().SetShow();
			MoneyImage.GetComponent<UITween>().Hide();
			Invoke ("hideAniMoney", 0.8f);
		}

		if (TargetText != null) {
			MasterAudio.PlaySound("GetReward");
            // The previous scale is saved so the completion callback can restore it once the
            // count-up ends.
            float _timeScale = TimeManager.scale;
            TimeManager.scale = 1;
			// The target is coin plus coin times pesent, so coin 100 with pesent 1 gives 200.
			StartCoroutine (DoAnim (TargetText,TargetText1, coin ,(int)( coin+ coin * pesent) ,1.0f, () => {
                TimeManager.scale = _timeScale;
				transform.gameObject.SetActive (false);
            }));
		}
	}

	public void hideAniMoney(){
		MoneyImage.SetActive (false);
	}

	public IEnumerator DoAnim(Text numberText,Text numberText1, int from, int to, float time = 2f, Action callback = null)
	{
		float timer = 0f;
        int start = int.Parse(numberText.text);
        int start1 = int.Parse(numberText1.text);

        while (timer <= time)
        {
            timer += Time.deltaTime;
            // Both labels rise by the same amount, each from its own starting value, in proportion
            // to the elapsed fraction of time.
            numberText.text = (start + (int)((timer / time) * (to - from))).ToString();
            numberText1.text = (start1 + (int)((timer / time) * (to - from))).ToString();
            yield return null;
        }
        // After the loop numberText1 is set to to, and numberText to its start plus from: with
        // start 50 and from 100 it shows 150.
        numberText1.text = to.ToString();
        numberText.text = (start+from).ToString();


        if (callback != null)
        {
            callback();
        }
    }
}
