/*
 * Every timeGap seconds (0.1 s by default), one random item gets a random material from mats, and
 * the item lit on the previous tick is set back to mats[0].
 */
using UnityEngine;

public class RALVOVELForFun : MonoBehaviour {
    public GameObject[] items;
    public Material[] mats;

    private float lastTime;
    private int curItem = 9;
    private float timeGap = 0.1f;

	// Update is called once per frame
	void Update () {
        if(Time.time - lastTime > timeGap)
        {
            // The starting value 9 makes the first tick skip the restore step, because no item has
            // been lit yet.
            if(curItem != 9)
            {
                items[curItem].renderer.material = mats[0];
            }
            int iOb = Random.Range(0, items.Length);
            int iMat = Random.Range(0, mats.Length);
            curItem = iOb;
            ColorChange(items[iOb], mats[iMat]);
            lastTime = Time.time;
        }
	}

    private void ColorChange(GameObject obj, Material mat)
    {
        obj.renderer.material = mat;
    }
}
