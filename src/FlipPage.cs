/*
 * Shows one of three pages at a time. Each OpenN method activates its page and deactivates the
 * other two, so the pages stay exclusive whatever order the calls come in.
 */
using UnityEngine;

public class FlipPage : MonoBehaviour
{
    public GameObject page1;
    public GameObject page2;
    public GameObject page3;

    public void Open1()
    {
        page1.SetActive(true);
        page2.SetActive(false);
        page3.SetActive(false);
    }

    public void Open2()
    {
        page1.SetActive(false);
        page2.SetActive(true);
        page3.SetActive(false);
    }
    public void Open3()
    {
        page1.SetActive(false);
        page2.SetActive(false);
        page3.SetActive(true);
    }
}
