using UnityEngine;

public class HealthSystem : MonoBehaviour
{
    public float health;
    public GameObject explosion;
    public GameObject fire;
	
	public void EnemyDamage (float damage ) {
        health -= damage;
        print(health);
        // Any hit at or below zero counts, so damage after death runs this block again and counts
        // the same target more than once.
        if (health <= 0)
        {
            ExplodeEnemyZone();
            Destroy(GetComponent<MapMarker>());
            
        }
        if (health <= 0)
        {
            GameObjective.ObjectiveWantToComplete++;
            // The level completes only when the count equals the total exactly; an extra count
            // skips past that total.
            if (GameObjective.NumberOfObjectiveInScene == GameObjective.ObjectiveWantToComplete)
            {
                GameObjective.LevelComplete();
            }

            else { GameObjective.ShowObjectiveClearMessage(); }
        }
	}
    void ExplodeEnemyZone()
    {
        GameObjective.SecondObjective = true;
        explosion.SetActive(true);
        fire.SetActive(true);
        MeshRenderer[] rends = GetComponentsInChildren<MeshRenderer>();

        foreach (MeshRenderer rend in rends)
        {
            rend.material.color = Color.black;
        }
        // Find only sees active objects, so this call works only while the arrow canvas is still
        // active.
        GameObject.Find("ArrowConvas").SetActive(false);

    }
}
