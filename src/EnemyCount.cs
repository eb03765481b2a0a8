using UnityEngine;

[System.Serializable]
public class EnemyCount : MonoBehaviour {

    //Total Enemy Count
    [System.NonSerialized]
    public static int Amount;

    public virtual void Update()
    {
        string text = "Kills : ";
        guiText.text = (text + Amount);
    }
    public virtual void Main () {}
}
