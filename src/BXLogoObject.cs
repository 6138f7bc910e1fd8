/*
 * Pairs a splash entry with its sprite; DestoryThis destroys the sprite only when one exists.
 */
using UnityEngine;

public class BXLogoObject 
{
    public GameObject logo;
    public BXChannelLogoData data;
    public void DestoryThis()
    {
        if(logo == null)
        {
            return;
        }
        GameObject.Destroy(logo);
    }
}
