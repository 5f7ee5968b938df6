/*
 * Asset listing purchasable outfits and swords; GamePlay picks entries by the saved OutfitIndex
 * and SwordIndex and applies their material, mesh and attack points.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "InAppSetting", menuName = "In-App Purchase", order = 3)]
public class InAppScriptable : ScriptableObject
{
	[Separator("-- Outfits --")]
	public Outfit[] outfits = new Outfit[3];

	[Separator("-- Swords --")]
	public Sword[] swords = new Sword[10];

	[System.Serializable]
	public class Outfit
	{
		public string name = "Oufit";
        public Material mat;
        public Sprite sp;
        public int healthPoint;
		public int price;
	}
	[System.Serializable]
	public class Sword
	{
		public string name = "Sword";
		public Mesh mesh;
        public Sprite sp;
        /// <summary>
        /// GamePlay multiplies this by 5 and adds it to weapon damage.
        /// </summary>
        public int attackPoint;
        public int price;
	}
}
