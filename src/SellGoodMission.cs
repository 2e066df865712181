/*
 * One customer stop in a selling level. Start shows a random person with a random skin, a thought
 * bubble for the wanted good, and sets the person on the ground. Update turns the person toward
 * the parked car and posts ParkComplete once the park trigger reports parkOk. SetGetGood and
 * SetNoGetGood end the stop, and leaving the ParkArea after that deactivates it.
 */
using UnityEngine;
using UnityEngine.UI;

public class SellGoodMission : MonoBehaviour 
{
    [Header("需求蔬果 填1-10:")]
    public int good = 1;

    public string goodName = string.Empty;

    public int step;

    public bool isOver;

    public ParticleSystem geteffect;

    public GameObject[] peopleList;

    public GameObject people;

    public Transform getTarget;

    public Texture[] skins;

    public Sprite[] flist;

    public Sprite happyFaceSprite;

    public Sprite sadFaceSprite;

    public Image peopleThink;

    public EasyParkTrigger parkTriger;
    GameObject cartarget;
	// Use this for initialization
	void Start () 
    {
        // A good of 1 to 10 gives the names good1 to good10 and the bubble sprites flist[0] to
        // flist[9].
        goodName = "good" + good;
        people = peopleList[Random.Range(0, peopleList.Length)];
	    people.SetActive(true);
        people.GetComponentInChildren<SkinnedMeshRenderer>().material.SetTexture("_MainTex", skins[Random.Range(0, skins.Length)]);
        
        peopleThink.sprite = flist[good - 1];
        peopleThink.SetNativeSize();

        FixTargetToGround(people.transform);
	}
    public void FixTargetToGround(Transform fixTarget)
    {
        RaycastHit hit;
        // Casts down from 5 units above, along the target's own up, for up to 1000 units against
        // layer 10 only. On a miss the target is left as it is.
        if (Physics.Raycast (fixTarget.position + fixTarget.up * 5,-fixTarget.up   , out hit , 1000,1<< 10))
        {
            fixTarget.up = hit.normal;
            fixTarget.position = hit.point;
        }
    }
	// Update is called once per frame
	void Update () 
    {
        if (step == 0)
        {
            if (cartarget)
            {
                people.transform.LookAt(cartarget.transform);
                // Only the yaw is kept, so the person stays upright while facing the car.
                people.transform.localEulerAngles = new Vector3(0, people.transform.localEulerAngles.y, 0);

                if (parkTriger.parkOk)
                {
                    parkTriger.gameObject.SetActive(false);
                    people.GetComponent<Animator>().SetTrigger("Wait");
                    NotificationCenter.DefaultCenter.PostNotification(this, "ParkComplete");
                    // Moving to step 1 stops the park check and the notification from repeating.
                    step = 1;
                }
            }
        }
         
	}

    public void SetGetGood()
    {
        peopleThink.sprite = happyFaceSprite;
        peopleThink.SetNativeSize();
        geteffect.Play();
        people.GetComponent<Animator>().SetTrigger("GetGood");
        isOver = true;
        MasterAudio.PlaySound("Good_bye");
        MasterAudio.PlaySound("Buy");
    }

    public void SetNoGetGood()
    {
        peopleThink.sprite = sadFaceSprite;
        peopleThink.SetNativeSize();
        people.GetComponent<Animator>().SetTrigger("noGetGood");
        isOver = true;
        // A refused sale moves the level on to its next mission right away.
        SellLevelMission.single.ChangeNextMission();

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "ParkArea")
        {
            cartarget = other.gameObject;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (isOver == true)
        {
            if (other.gameObject.name == "ParkArea")
            {
                // Only the ParkArea recorded on entry counts.
                if (cartarget == (other.gameObject))
                {
                    gameObject.SetActive(false);
                }
            }
        }
      
    }
}
