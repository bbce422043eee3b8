using UnityEngine;

public class HealthSystem : MonoBehaviour
{
    public float health;
    public GameObject explosion;
    public GameObject fire;
	
	public void EnemyDamage (float damage ) {
        // A destroyed zone takes no more damage, so it counts once.
        if (health <= 0)
        {
            return;
        }
        health -= damage;
        print(health);
        if (health <= 0)
        {
            ExplodeEnemyZone();
            Destroy(GetComponent<MapMarker>());
            
        }
        if (health <= 0)
        {
            GameObjective.ObjectiveWantToComplete++;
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
        // Find only sees active objects: once the arrow canvas is hidden, later zones find none.
        GameObject arrow = GameObject.Find("ArrowConvas");
        if (arrow != null)
        {
            arrow.SetActive(false);
        }

    }
}
