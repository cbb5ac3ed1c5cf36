/*
 * A component holding a list of ChestItem values named contents.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChestConfig : MonoBehaviour {
    public List<ChestItem> contents;
}
