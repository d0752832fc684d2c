/*
 * Holds one item's data as a component with no logic of its own: icon, prices, model, and weapon
 * or armor stats with metal and wood variants. For recipes it also holds the parts required and
 * the resulting product.
 */
using System;
using UnityEngine;

[Serializable]
public class Item_Profile : MonoBehaviour
{
    public Sprite icon;

    public string comment;

    public TYPE type;

    public int buy;

    public int sell;

    public GameObject model;
    
    public WEAPON_TYPE weapon_type;

    public int damage;

    public int damage_r;

    public int damage_metal;

    public int damage_metal_r;

    public int damage_wood;

    public int damage_wood_r;

    public ARMOR_TYPE armor_type;

    public int def;

    public int def_metal;

    public int def_wood;

    /// <summary>
    /// -1 until an id is assigned in the inspector.
    /// </summary>
    public int item_id = -1;

    public int rare = 1000;

    public Color color = Color.white;

    public Recipe_Parts[] parts;

    public Item_Profile final_product;

    public int limit_stack = 1;
    
    public CLAN_TYPE clan = CLAN_TYPE.Orc;

    public enum TYPE
    {
        None,
        Weapon,
        Shield,
        Armor,
        Recipe,
        Parts,
        Consumables,
        Bomb
    }
    
    public enum WEAPON_TYPE
    {
        None,
        Single_Sword
    }
    
    public enum ARMOR_TYPE
    {
        None,
        Chest,
        Head,
        Shoulder,
        Belt
    }
    
    /// <summary>
    /// Pairs a part item with the number of it required; being serializable lets arrays of it be
    /// edited in the inspector.
    /// </summary>
    [Serializable]
    public class Recipe_Parts
    {
        public Item_Profile part;

        public int number;
    }

    public enum CLAN_TYPE
    {
        None,
        Elven,
        Orc
    }
}
