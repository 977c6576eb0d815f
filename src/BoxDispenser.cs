/*
 * Lets the player take a box from a dispenser. The trigger callbacks track whether any collider is
 * inside. On each frame, an E press while in range replaces the shared inventory with the one box
 * that boxNumber selects.
 */
using UnityEngine;

public class BoxDispenser : MonoBehaviour
{
    public int boxNumber = 0;

    private bool inRange = false;
    private bool inPick = false;

    private void OnTriggerEnter2D(Collider2D other)
    {
        inRange = true;
        Debug.Log("In range of mailbox");
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        inRange = false;
        Debug.Log("Not in range of mailbox");
    }

    private void Update()
    {
        if (Input.GetKeyDown("e") && inRange && !inPick)
        {
            // Values 0 to 3 map to box1 through box4, and any other value makes E do nothing. For
            // example, 2 clears the list and adds box3, so the inventory holds only one box.
            if (boxNumber == 0)
            {
                Inventory.boxes.Clear();
                Inventory.boxes.Add(new InventoryConstructor("box1"));
                Debug.Log("Box1 Acquired.");
            }
            else if (boxNumber == 1)
            {
                Inventory.boxes.Clear();
                Inventory.boxes.Add(new InventoryConstructor("box2"));
                Debug.Log("Box2 Acquired.");
            }
            else if (boxNumber == 2)
            {
                Inventory.boxes.Clear();
                Inventory.boxes.Add(new InventoryConstructor("box3"));
                Debug.Log("Box3 Acquired.");
            }
            else if (boxNumber == 3)
            {
                Inventory.boxes.Clear();
                Inventory.boxes.Add(new InventoryConstructor("box4"));
                Debug.Log("Box4 Acquired.");
            }
        }
    }

}
