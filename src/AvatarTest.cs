/*
 * Two seconds after start, checks the app's persistent data folder for avatar.png and, if it is
 * there, decodes it into a new texture shown on this object's UITexture.
 */
using System.IO;
using UnityEngine;

public class AvatarTest : MonoBehaviour
{
    public UITexture AvatarImage;
    // Start is called before the first frame update
    void Start()
    {
        AvatarImage =transform.GetComponent<UITexture>();
        // Invoke calls ddd by its name as a string, so renaming that method silently stops the
        // load.
        Invoke("ddd", 2f);
    }
    private string avatarFile()
    {
        return Application.persistentDataPath + "/avatar.png";
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void ddd()
    {
        if (File.Exists(avatarFile()))
        {
            Debug.Log("avatar file Found :" + avatarFile());
            LoadAvatarFromLocal(avatarFile());
        }
        else
        {
            Debug.Log("avatar file !");
        }
    }

    private void LoadAvatarFromLocal(string filename)
    {
        Debug.Log("avatar path : " + filename);

        Texture2D newTexture;

        byte[] textureData = System.IO.File.ReadAllBytes(filename);
        Debug.Log("LoadAvatarFromLocal + " + filename + " size:" + textureData.Length);
        // The 1x1 size is only a starting size; LoadImage resizes the texture to the decoded
        // image.
        newTexture = new Texture2D(1, 1);
        newTexture.LoadImage(textureData);
        AvatarImage.material.mainTexture = newTexture;
        // A GameObject named GameServiceUI with a UIPanel must exist, because the result of Find
        // is used without a check.
        GameObject.Find("GameServiceUI").GetComponent<UIPanel>().Refresh();
    }


}
