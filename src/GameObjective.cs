using UnityEngine;

public class GameObjective : MonoBehaviour {

    public static bool PausedGamePlay;
    public static bool SecondObjective;
    public static int NumberOfObjectiveInScene;
    public static int ObjectiveWantToComplete;

    public GameObject LevelCompletePanel;
    public GameObject ObjectiveClearMessage;
    static GameObjective current;

    void Awake()
    {
        current = this;
    }

    void Start()
    {
        // Each enemy zone is one objective.
        NumberOfObjectiveInScene = FindObjectsOfType<HealthSystem>().Length;
    }

    public static void ResetStaticVariable()
    {
        ObjectiveWantToComplete = 0;
        SecondObjective = false;
    }

    public static void LevelComplete()
    {
        current.LevelCompletePanel.SetActive(true);
    }

    public static void ShowObjectiveClearMessage()
    {
        current.ObjectiveClearMessage.SetActive(true);
    }
}
