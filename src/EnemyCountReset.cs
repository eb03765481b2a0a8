using UnityEngine;

[System.Serializable]
public class EnemyCountReset : MonoBehaviour {

    //Sets the Total Enemy Count back to 0 when loading the next level.
    public virtual void Main() { EnemyCount.Amount = 0; }
}
