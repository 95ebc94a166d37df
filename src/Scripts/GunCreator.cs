/*
 * Shop button for one tower type. Move shows the tower's sprite following the cursor and hides the
 * button's own images and texts; UnHold hides the sprite again and raycasts from the drop point
 * onto a Field. It hands over the prefab levels and prices and asks the field to build.
 * WindowWithGun fills Gun and GunSprite from the saved loadout.
 */
using UnityEngine;
using UnityEngine.UI;



public class GunCreator : MonoBehaviour
{
    public Image[] WindowSprites;
    public GameObject[] textOff;
    public Sprite GunSprite;
    public Camera camera;
    public GameObject[] Gun;
    /// <summary>
    /// The icon and the ray sit 100 pixels above the cursor, so the tower is placed where the icon
    /// is shown.
    /// </summary>
    Vector3 offset = new Vector3(0, 100, 0);
    public int[] cost;
    public Text text;
    public Image image;

    public void ChangeCost()
    {
        text.text = "" + cost[0];
        image.sprite = GunSprite;
    }

    public void ChangeImage()
    {
        image.sprite = GunSprite;
        image.SetNativeSize();
    }


    public void UnHold()
    {
        WindowSprites[0].enabled = false;

        for (int i = 1; i < WindowSprites.Length; i++)
        {
            WindowSprites[i].GetComponent<Image>().enabled = true;
        }
        // Every layer except 8 can be hit, within 100 units.
        int layerMask = 1 << 8;
        layerMask = ~layerMask;

        RaycastHit hit;
        Ray ray = camera.ScreenPointToRay(Input.mousePosition + offset);
        if (Physics.Raycast(ray, out hit, 100, layerMask))
        {
            
            if (hit.rigidbody && hit.rigidbody.CompareTag("Field"))
            {
                
                hit.rigidbody.GetComponent<Field>().GunPref = Gun;
                hit.rigidbody.GetComponent<Field>().cost = cost;

                    // The result is not checked, so an occupied field or a failed purchase just
                    // leaves nothing built.
                    hit.rigidbody.GetComponent<Field>().GunCreate();


                
            }
        }

        TextOffOn(true);
        
    }

    public void TextOffOn(bool check)
    {
        for (int i = 0; i < textOff.Length; i++)
        {
            textOff[i].SetActive(check);
        }
    }

    public void Move()
    {
        WindowSprites[0].enabled = true;
        WindowSprites[0].sprite = GunSprite;
        WindowSprites[0].SetNativeSize();
        WindowSprites[0].transform.position = Input.mousePosition + offset;
        
        for (int i = 1; i < WindowSprites.Length; i++)
        {
            WindowSprites[i].GetComponent<Image>().enabled = false;
        }

        TextOffOn(false);
    }
}
