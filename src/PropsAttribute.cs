/*
 * Stores a prop's owned count in Data under key plus "count" and fires Data.OnPropsUpdate on every
 * change; chest rewards add to it.
 */
using UnityEngine;

public class PropsAttribute : MonoBehaviour {

    public string key;
    public string iconName;

    public Price buy1Price;
    public Price buy5Price;
    public Price buy10Price;

    public int Count {
        get {
            return Data.Self.GetInt(key + "count");
        }
        set {
            Data.Self.SetInt(key + "count", value);
            Data.OnPropsUpdate();
        }
    }
}
