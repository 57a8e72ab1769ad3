/*
 * Wraps one building and caches its gold per tap, idle per second and upgrade costs as computed by
 * SkillHelper, along with an opponents controller for its opponents. The cached values are set at
 * construction and refreshed only by the upgrade methods and CalculateIdlePerSec.
 */
using ClickerCore.Model;

namespace ClickerCore
{
    public class CurrentBuildingController
    {
        private long goldPerTap;
        private long idlePerSec;

        private long tapUpgradeCost;
        private long idleUpgradeCost;

        private OpponentsController opponentsController;

        private Building building;

        public CurrentBuildingController(Building building)
        {
            SetUpBuilding(building);
        }
        public long GoldPerTap => goldPerTap;

        public long IdlePerSec => idlePerSec;

        public long TapUpgradeCost => tapUpgradeCost;

        public long IdleUpgradeCost => idleUpgradeCost;
        public BuildingTypes BuildingType => Building.BuildingType;

        public int BuildingID => Building.BuildingID;

        public bool Builded => Building.Builded;

        public OpponentsController OpponentsController => opponentsController;

        public Building Building => building;

        public void Build()
        {
            Building.Builded = true;
        }

        public void UpgradeTap()
        {
            // The new gold per tap comes from Upgrade's return value, and the cost is then
            // recomputed at the new level.
            goldPerTap = SkillHelper.Upgrade(building.Tap);
            tapUpgradeCost = SkillHelper.CalculateCost(Building.Tap);
        }
        public void UpgradeIdle()
        {
            // Upgrade's return value is not used here; the idle rate is recomputed afterwards with
            // the bonus applied.
            SkillHelper.Upgrade(building.Idle);
            CalculateIdlePerSec();

            idleUpgradeCost = SkillHelper.CalculateCost(Building.Idle);
        }

        public void CalculateIdlePerSec()
        {
            // Applies BonusesController's multiplier: an idle power of 40 with a multiplier of
            // 1.25 gives 50.
            idlePerSec = (long)(SkillHelper.CalculatePower(Building.Idle) * BonusesController.BonusIdleMultiplier);
        }

        private void SetUpBuilding(Building building)
        {
            this.building = building;


            opponentsController = new OpponentsController(building.Opponents);

            goldPerTap = SkillHelper.CalculatePower(Building.Tap);
            // This stores the raw idle power without the bonus multiplier until
            // CalculateIdlePerSec runs.
            idlePerSec = SkillHelper.CalculatePower(Building.Idle);
            tapUpgradeCost = SkillHelper.CalculateCost(Building.Tap);
            idleUpgradeCost = SkillHelper.CalculateCost(Building.Idle);

        }
    }
}
