/*
 * Added to a freshly spawned explosion. Start moves the shared BoomAudio object to this explosion
 * and plays it. Update then bolds the score text for the first 0.2 s and returns this object to
 * the pool once 3 s have passed.
 */
using UnityEngine;
using UnityEngine.UI;

public class WFXDIS : MonoBehaviour {

    public GameObject boomClip;
    public Text tt;
	public float timer=0f,timer2=0f;
	void Start () {
        tt = GameObject.Find("击球得分").GetComponent<Text>();
        boomClip=GameObject.Find("BoomAudio");
        boomClip.transform.localPosition=this.transform.localPosition;
        boomClip.GetComponent<AudioSource>().Play();
        Debug.Log("播放了爆炸");
    }

    // Update is called once per frame
    void Update () {
        timer += Time.deltaTime;
        timer2 += Time.deltaTime;
        if (timer >= 3)
        {
            GameObjpool.GetInstance().MyDisable(this.gameObject);
        }
        if(timer2<=0.2)
        {
            tt.fontStyle = FontStyle.Bold;
        }
        else
        {
            tt.fontStyle = FontStyle.Normal;
        }
    }
}
