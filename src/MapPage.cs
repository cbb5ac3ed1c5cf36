/*
 * Switches between the map, gun and item views so that exactly one is active; each enable returns
 * to the map view.
 */
using UnityEngine;
using Soomla;

public class MapPage : MonoBehaviour
{
    public GameObject mapView;
    public GameObject gunView;
    public GameObject itemView;

    void OnEnable()
    {
        ShowMapView();
    }

    public void ShowMapView()
    {
        mapView.SetActive(true);
        gunView.SetActive(false);
        itemView.SetActive(false);
    }

    public void ShowGunView()
    {
        mapView.SetActive(false);
        gunView.SetActive(true);
        itemView.SetActive(false);
    }

    public void ShowItemView()
    {
        mapView.SetActive(false);
        gunView.SetActive(false);
        itemView.SetActive(true);
    }
}
