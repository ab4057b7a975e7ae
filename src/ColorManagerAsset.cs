/*
 * ScriptableObject holding per-car color and reflection settings, reached through a lazily loaded
 * static Instance. car_0 to car_6 and car_90 each carry one Colored set of lists.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// Color variations for car styles, loaded from Resources

[Serializable]
public class ColorManagerAsset : ScriptableObject
{
	private static ColorManagerAsset instance;
    public static ColorManagerAsset Instance
    {
        get
        {
            // The first access loads the asset named "ColorManagerAsset" from a Resources folder
            // and caches it. If none is found, the getter returns null and tries again on the next
            // access.
            if (instance == null)
            {
				Debug.Log ("instance null");
                instance = Resources.Load<ColorManagerAsset>("ColorManagerAsset");
            }
            return instance;
        }
    }

    // colored is array for car color variations
    int colorCount;
    public Color white;
    /// <summary>
    /// Marked Serializable so Unity stores its lists inside the asset and shows them in the
    /// inspector.
    /// </summary>
    [Serializable] public class Colored
    {
        public List<Color> _DetailColor = new List<Color>();
        public List<Color> _DiffuseColor = new List<Color>();
        public List<Color> _DiffuseMapColorAndAlpha = new List<Color>();
        public List<Color> _ReflectionColor = new List<Color>();
        public List<float> _ReflectionStrength = new List<float>();
    }

	public void addCar()
	{
	}

	// Put here all variations for specfic car
    public Colored car_0 = new Colored();
	public Colored car_1 = new Colored();
	public Colored car_2 = new Colored();
	public Colored car_3 = new Colored();
	public Colored car_4 = new Colored();
	public Colored car_5 = new Colored();
	public Colored car_6 = new Colored();
	public Colored car_90 = new Colored();
}
