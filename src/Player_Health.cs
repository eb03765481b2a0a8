/*
 * On a trigger hit from an object tagged Enemybullet, spawns BloodScreenPrefab and shrinks each
 * HealthMeter texture by HowMuchDamageTaken pixels. It then resets each Killstreakmeter to 1 pixel
 * and destroys the bullet.
 */
using UnityEngine;

[System.Serializable]
public class Player_Health : MonoBehaviour {

    public Transform BloodScreenPrefab;
    public float HowMuchDamageTaken = 3.0f;

    public virtual void OnTriggerEnter(Collider collision)
    {

        if (collision.gameObject.tag == "Enemybullet")
        {

            Instantiate(BloodScreenPrefab, gameObject.transform.position, Quaternion.identity);

                GameObject[] FindAllHealthMeters;
                FindAllHealthMeters = GameObject.FindGameObjectsWithTag("HealthMeter");
                foreach (GameObject HealthMeter in FindAllHealthMeters)
                {
                    Rect inset = HealthMeter.guiTexture.pixelInset;
                    // With the default of 3, a meter at 200 pixels falls to 197, and the 67th hit
                    // takes it below zero.
                    inset.height -= HowMuchDamageTaken;
                    HealthMeter.guiTexture.pixelInset = inset;
                }

            //killstreaks

            

            //Find Killstreak meter and reduce 
            GameObject[] FindAllKillStreakMeters2;
            FindAllKillStreakMeters2 = GameObject.FindGameObjectsWithTag("Killstreakmeter");
            foreach (GameObject KillStreaks in FindAllKillStreakMeters2)
            {
                Rect streakInset = KillStreaks.guiTexture.pixelInset;
                // Any hit wipes kill streak progress back to a height of 1 pixel.
                streakInset.height = 1;
                KillStreaks.guiTexture.pixelInset = streakInset;
            }


            Destroy(collision.gameObject);
        }
    }
	
	public virtual void Main (){}
}
