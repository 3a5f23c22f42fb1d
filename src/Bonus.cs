/*
 * Serializable data for bonus packages, each naming a reward set with a percentage and a list of
 * gem or coin quantities.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


    [Serializable]
    public class Bonus
    {
        public Type_Bonus type_bonus;
        public int quantity;
    }

    [Serializable]
    public class BonusData
    {
        public string nameBonus;
        public float percentage;
        public List<Bonus> bonus;
    }

    public enum Type_Bonus
    {
        Gem,
        Coin,
        Both
    }
