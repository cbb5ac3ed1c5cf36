using UnityEngine;

public class MissionAttribute : MonoBehaviour {

    public Mission[] missions;

    /// <summary>
    /// i is clamped to the array, so the mission after the last one is the last one.
    /// </summary>
    public Mission this[int i] {
        get {
            return missions[Mathf.Clamp(i, 0, missions.Length - 1)];
        }
    }
}

[System.Serializable]
public class Mission {
    public string missionKey;

    public bool Unlocked {
        get {
            return Data.Self.GetBool(missionKey + "Unlocked");
        }
        set {
            Data.Self.SetBool(missionKey + "Unlocked", value);
        }
    }
}
