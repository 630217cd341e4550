/*
 * Holds per-level appearance data set in the inspector: materials, wall textures, colors,
 * background sprite and color.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelColor : MonoBehaviour {
	public string levelName;
	public List<Material> materials;
	public List<Material> altMaterials;
	public List<Texture2D> wallTextures;
	public List<Color> colors;
	public List<Color> waterColors;
	public Sprite background;
	public Color backgroundColor;
}
