/*
 * Shows the static kill tally Amount in this object's GUIText each frame; other scripts increment
 * it.
 */
using UnityEngine;

[System.Serializable]
public class EnemyCount : MonoBehaviour {

    //Total Enemy Count
    [System.NonSerialized]
    public static int Amount;

    public virtual void Update()
    {
        guiText.text = "Kills : " + Amount;
    }
    public virtual void Main () {}
}
