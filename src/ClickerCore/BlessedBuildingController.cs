/*
 * Rotates a blessing among randomly chosen GENERAL buildings on a 45-second schedule and exposes
 * the blessed building's tap power and upgrade cost through static fields and getters. Update
 * compares game time with the next change time and calls Bless. Bless picks a new building, or -1
 * when the blessed building is not built, and raises OnBlessBuilding with its ID. Blessing does
 * not refresh power and cost; CalculateBlessedTapPower must be called for that.
 */
using ClickerCore;
using ClickerCore.Model;
using System;
using UnityEngine;

namespace ClickerCore
{
    public class BlessedBuildingController : MonoBehaviour
    {
        public delegate void BlessBuilding(int buildingID);
        public static event BlessBuilding OnBlessBuilding;
        /// <summary>
        /// Starts at 0, so the first Update blesses at once. It advances by 45 from its own last
        /// value rather than from the current time, so after a gap it catches up one step per
        /// frame. At time 100 it goes 0, 45, 90, 135 over three frames, blessing each time.
        /// </summary>
        static float nextBlessedChangeTime;
        static float blessBuildingTime = 45;

        public static int BlessedBuildingID = -1;
        public static string TapPowerString = string.Empty;
        public static string UpgradeCostString = string.Empty;

        public static long TapPower;
        public static long UpgradeCost;

        public static string currentBlessedBuildingName = string.Empty;
        Building currentBlessedBuilding;

        public System.Random rnd = new System.Random();

        void Awake()
        {

        }

        // Update is called once per frame
        void Update()
        {
            if (nextBlessedChangeTime < Time.time)
            {
                Bless();
            }
        }

        public static int GetTimeLeft()
        {
            // Whole seconds, truncated toward zero.
            return (int)(nextBlessedChangeTime - Time.time);
        }
        public static string GetBlessedBuildingName()
        {
            return currentBlessedBuildingName;
        }
        public static long GetBlessedTapPower()
        {
            return TapPower;
        }
        public static string GetBlessedTapPowerString()
        {
            return TapPowerString;
        }
        public static long GetUpgradeCost()
        {
            return UpgradeCost;
        }
        public static string GetUpgradeCostString()
        {
            return UpgradeCostString;
        }

        //methods
        public void Bless()
        {
            BlessNextBuilding();
        }
        /// <summary>
        /// Raises the level without charging UpgradeCost, then recomputes cost and power from the
        /// new level.
        /// </summary>
        public void UpgradeBlessedBuilding()
        {
            BuildingsController.BlessedBuilding.Tap.Level++;
            CalculateBlessedTapPower();
        }

        public void CalculateBlessedTapPower()
        {
            if (BuildingsController.BlessedBuilding.Builded)
            {
                UpgradeCost = SkillHelper.CalculateCost(BuildingsController.BlessedBuilding.Tap);
                UpgradeCostString = ExtensionMethods.ToShortString(UpgradeCost);
                // The skill's power is scaled by the current bonus tap multiplier and truncated to
                // a whole number.
                TapPower = (long)(SkillHelper.CalculatePower(BuildingsController.BlessedBuilding.Tap) * BonusesController.BonusTapMultiplier);
                print("TapPower: " + TapPower + ", BlessedClaculatedPower: " + SkillHelper.CalculatePower(BuildingsController.BlessedBuilding.Tap) + ", Tap Multiplier: " + BonusesController.BonusTapMultiplier.ToString("F2"));
                TapPowerString = ExtensionMethods.ToShortString(TapPower);
            }
            else
            {
                UpgradeCost = 0;
                TapPower = 0;
                UpgradeCostString = ExtensionMethods.ToShortString(UpgradeCost);
                TapPowerString = ExtensionMethods.ToShortString(TapPower);
            }
        }

        //helpers
        void BlessNextBuilding()
        {
            // The loop ends only once a GENERAL building other than the current one is drawn.
            // currentBlessedBuilding belongs to the instance, while the blessed ID and name are
            // static.
            if (BuildingsController.BlessedBuilding.Builded)
            {
                Building randomBuilding;
                do
                {
                    randomBuilding = GetRandomGeneralBuilding();
                } while (randomBuilding == currentBlessedBuilding);
                currentBlessedBuilding = randomBuilding;
                currentBlessedBuildingName = currentBlessedBuilding.Name;
                BlessedBuildingID = currentBlessedBuilding.BuildingID;
                ActionOnBlessBuilding(currentBlessedBuilding.BuildingID);
                print("I AM BLESSING YOU " + currentBlessedBuilding.Name);
            }
            else
            {
                BlessedBuildingID = -1;
                ActionOnBlessBuilding(BlessedBuildingID);
            }

            nextBlessedChangeTime += blessBuildingTime;
        }

        /// <summary>
        /// Draws from all buildings and discards each one until a building of type GENERAL comes
        /// up.
        /// </summary>
        Building GetRandomGeneralBuilding()
        {
            Building randomBuilding;
            do
            {
                randomBuilding = GetRandomBuilding();
            } while (randomBuilding.BuildingType != BuildingTypes.GENERAL);
            return randomBuilding;
        }

        Building GetRandomBuilding()
        {
            // Next(Count) returns an index from 0 to Count - 1.
            return BuildingsController.Buildings[rnd.Next(BuildingsController.Buildings.Count)];
        }
        void ActionOnBlessBuilding(int buildingID)
        {
            OnBlessBuilding(buildingID);
        }
    }
}
