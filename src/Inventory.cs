using System.Collections.Generic;
using UnityEngine;

public class Inventory : MonoBehaviour
{
    // Boxes the player is carrying
    public static List<InventoryConstructor> boxes = new List<InventoryConstructor>();

}
