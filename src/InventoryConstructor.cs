/*
 * Holds one carried box, identified only by its box type string.
 */
using UnityEngine;

public class InventoryConstructor
{
    public string boxType;
    
    public InventoryConstructor(string newBoxType)
    {
        boxType = newBoxType;
    }
}
