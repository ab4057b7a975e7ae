using UnityEngine;
using System.Xml.Serialization;
using System.Xml.Schema;

/// <summary>
/// Empty component; Start and Update do nothing.
/// </summary>
public class LevelClass: MonoBehaviour {

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
}
