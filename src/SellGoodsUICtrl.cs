/*
 * The buy button for one carried item. Update watches whether the item is still inside the
 * GoodTriger volume. OnBuy flies the item to the customer, and BuyOver ends the sale.
 */
using UnityEngine;
using DG.Tweening;

public class SellGoodsUICtrl : MonoBehaviour 
{
    public GoodTriger goodTriger;
    public GameObject goods;
    public SellGoodMission mission;
    public int money;
    public GameObject tip;
    public GameObject arrows;
    float outTime;
	// Use this for initialization
	void Start () 
    {
	
	}
    
	// Update is called once per frame
	void Update () 
    {
		// The item must stay out of the volume for more than 2 s in a row, and any frame inside
		// resets the timer. After that, ParkComplete is posted on the mission's behalf and both
		// the item and this button are destroyed.
		if (!goodTriger.IsInList(goods))
        {
            outTime += Time.deltaTime;

            if (outTime > 2)
            {
                NotificationCenter.DefaultCenter.PostNotification(mission, "ParkComplete");
                Destroy (goods);
                Destroy(this.gameObject);
            }
        }
        else
        {
            outTime = 0;
        }
	}


    public void OnBuy()
    {
        tip.SetActive(false);
        arrows.SetActive(false);
        GetComponent<UnityEngine.UI.Image>().enabled = false;
        // Making the item a kinematic trigger keeps physics from pushing it while the 0.5 s tweens
        // move it.
        goods.GetComponent<Collider>().isTrigger = true;
        goods.GetComponent<Rigidbody>().isKinematic = true;
        goods.transform.DOMove(mission.getTarget.position, 0.5f).SetEase(Ease.Linear).OnComplete(BuyOver);
        goods.transform.DORotate(Vector3.zero,0.5f);

        MasterAudio.PlaySound("GetGood");
    }

    public void BuyOver ()
    {
        Destroy(goods);
        NotificationCenter.DefaultCenter.PostNotification(this, "SellOK");
        mission.SetGetGood();
    }
}
