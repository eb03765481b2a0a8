/*
 * Shows the shared static ammo Counter in this object's GUIText each frame and raises it back to 0
 * if it goes negative; Main loads Counter from AmmoAmount.
 */
using UnityEngine;

[System.Serializable]
public class Ammo : MonoBehaviour {

    public float AmmoAmount = 100.0f;
    [System.NonSerialized]
    public static int Counter;

    public virtual void Update()
    {
        guiText.text = "Ammo : " + Counter;
    if(Counter<0){Counter=0;}
    }
    public virtual void Main () {Counter = (int)AmmoAmount;}

}
