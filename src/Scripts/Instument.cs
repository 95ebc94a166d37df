/*
 * Tool buttons for a selected field: upgrade the tower, or sell it for half the money spent on it.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Instument : MonoBehaviour
{
    public Field CurField;

    public void GunUpdate()
    {
        CurField.GunUpdate();
    }

    public void GunDestroy()
    {
        CurField.GunDelete();
    }
}
