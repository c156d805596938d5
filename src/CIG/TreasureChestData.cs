/*
 * Serializable, read-only settings for one treasure chest, set in Unity's inspector through
 * private serialized fields that are exposed by getter-only properties. The settings fall into
 * prices, chances, what a chest may contain, guaranteed amounts and a product name. Nothing in
 * this class checks or validates any value.
 */
using System;
using UnityEngine;

namespace CIG
{
	[Serializable]
	public class TreasureChestData 
	{
        /// <summary>
        /// Only stores the chest type; nothing here stops two entries from sharing the same type.
        /// </summary>
        [SerializeField]
        private CIGEnums.TreasureChestType _type;
        public CIGEnums.TreasureChestType Type
        {
            get { return _type; }
        }

        /// <summary>
        /// Key prices are plain ints as entered, with no range enforced, so zero or negative values
        /// pass through unchanged.
        /// </summary>
        [SerializeField]
        private int _costSilverKeys;
        public int CostSilverKeys
        {
            get { return _costSilverKeys; }
        }

        [SerializeField]
        private int _costGoldKeys;
        public int CostGoldKeys
        {
            get { return _costGoldKeys; }
        }

        //Landmark data
        [SerializeField]
        private float _chanceLevelUp;
        public float ChanceLevelUp
        {
            get { return _chanceLevelUp; }
        }

        /// <summary>
        /// Chances are raw floats with no range check or normalizing, and nothing requires the
        /// three to add up to any total.
        /// </summary>
        [SerializeField]
        private float _chanceCrane;
        public float ChanceCrane
        {
            get { return _chanceCrane; }
        }

        [SerializeField]
        private float _chanceLandmark;
        public float ChanceLandmark
        {
            get { return _chanceLandmark; }
        }
        
        //Opening data
        [SerializeField]
        private int _maxBuildings;
        /// <summary>
        /// Read as entered; nothing here ties it to the guaranteed building counts below.
        /// </summary>
        public int MaxBuildings
        {
            get { return _maxBuildings; }
        }

        /// <summary>
        /// Each Contain flag is an independent bool, so any mix can be configured, including all
        /// false.
        /// </summary>
        [SerializeField]
        private bool _containBuildingsGold;
        public bool ContainBuildingsGold
        {
            get { return _containBuildingsGold; }
        }

        [SerializeField]
        private bool _containBuildingsCash;
        public bool ContainBuildingsCash
        {
            get { return _containBuildingsCash; }
        }

        [SerializeField]
        private bool _containGoldKeys;
        public bool ContainGoldKeys
        {
            get { return _containGoldKeys; }
        }

        [SerializeField]
        private bool _containSilverKeys;
        public bool ContainSilverKeys
        {
            get { return _containSilverKeys; }
        }

        [SerializeField]
        private bool _containGold;
        public bool ContainGold
        {
            get { return _containGold; }
        }

        [SerializeField]
        private bool _containCash;
        public bool ContainCash
        {
            get { return _containCash; }
        }

        [SerializeField]
        private bool _containXp;
        public bool ContainXp
        {
            get { return _containXp; }
        }

        //Guaranteed data
        [SerializeField]
        private int _guaranteedGold;
        /// <summary>
        /// Guaranteed amounts are separate ints and are not checked against MaxBuildings or the
        /// Contain flags.
        /// </summary>
        public int GuaranteedGold
        {
            get { return _guaranteedGold; }
        }

        [SerializeField]
        private int _guaranteedGoldKeys;
        public int GuaranteedGoldKeys
        {
            get { return _guaranteedGoldKeys; }
        }

        [SerializeField]
        private int _guaranteedGoldBuildings;
        public int GuaranteedGoldBuildings
        {
            get { return _guaranteedGoldBuildings; }
        }

        [SerializeField]
        private int _guaranteedCashBuildings;
        public int GuaranteedCashBuildings
        {
            get { return _guaranteedCashBuildings; }
        }

        [SerializeField]
        private int _guaranteedLandmarks;
        public int GuaranteedLandmarks
        {
            get { return _guaranteedLandmarks; }
        }
        /// <summary>
        /// Only a name is stored here; nothing checks that it is set or non-empty.
        /// </summary>
        [SerializeField]
        private string _iapGameProductName;
        public string IAPGameProductName
        {
            get { return _iapGameProductName; }
        }
    }  
}
