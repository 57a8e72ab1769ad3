/*
 * Keeps the list of buildings from storage in one static field, shared by every instance and read
 * by the static queries, and tracks which building is current. Construction loads the list,
 * creates the soldiers, general research, achievements and bonuses controllers, then makes the
 * building with ID 1 current. Next and previous navigation look up the ID one above or below the
 * current one. Each switch replaces the current controller and calls SetUpSoldiers. Reset builds a
 * new list through StorageHelper, saves it and loads everything again.
 */
using ClickerCore.Model;
using System.Collections.Generic;
using System.Linq;

namespace ClickerCore
{
    public class BuildingsController
    {
        /// <summary>
        /// Static, so static members can read it and each construction or Reset replaces it for all
        /// callers. It stays null until the first instance is constructed, and static members
        /// called before then would throw.
        /// </summary>
        private static List<Building> buildings;
        private CurrentBuildingController currentBuildingController;

        private SoldiersBuildingController soldiersBuildingController;
        private GeneralResearchBuildingController generalResearchBuildingController;
        private AchievementsController achievementsController;
        private BonusesController bonusesController;


        public BuildingsController()
        {
            SetUpBuildings();
        }

        public static List<Building> Buildings
        {
            get => buildings;
        }

        public CurrentBuildingController CurrentBuildingController => currentBuildingController;

        public SoldiersBuildingController SoldiersBuildingController => soldiersBuildingController;

        public GeneralResearchBuildingController GeneralResearchBuildingController => generalResearchBuildingController;

        public AchievementsController AchievementsController => achievementsController;

        public BonusesController BonusesController => bonusesController;

        public static Building AchievementBuilding { get => AchievementsBuilding(); }

        public static Building SoldiersBuilding { get => Soldiersbuilding(); }

        public static Building ResearchBuilding { get => Researchbuilding(); }
        public static Building BlessedBuilding { get => Blessedbuilding(); }

        public void NextBuilding()
        {
            // IDs are treated as consecutive: if the current ID is 5 and no building has ID 6, the
            // current building stays as it is.
            var nextID = currentBuildingController.BuildingID + 1;
            var newCurBuilding = buildings.FirstOrDefault(b => b.BuildingID == nextID);
            if(newCurBuilding != null)
            ChangeCurrentBuilding(newCurBuilding);
        }

        public void PreviousBuilding()
        {
            var prevID = currentBuildingController.BuildingID - 1;
            var newCurBuilding = buildings.FirstOrDefault(b => b.BuildingID == prevID);
            if (newCurBuilding != null)
                ChangeCurrentBuilding(newCurBuilding);
        }

        /// <summary>
        /// Uses the same lookup as NextBuilding but only reports whether a building with the next
        /// ID exists.
        /// </summary>
        public bool HasNextBuilding()
        {
            var nextID = currentBuildingController.BuildingID + 1;
            var nextBuilding = buildings.FirstOrDefault(b => b.BuildingID == nextID);
            return nextBuilding != null;
        }

        public bool HasPreviousBuilding()
        {
            var prevID = currentBuildingController.BuildingID - 1;
            var prevBuilding = buildings.FirstOrDefault(b => b.BuildingID == prevID);
            return prevBuilding != null;
        }

        public void BuildBuilding()
        {
            // The building is marked built before SocialHelper unlocks the build achievements for
            // its ID.
            currentBuildingController.Build();
            SocialHelper.UnlockBuildAchievements(currentBuildingController.BuildingID);
        }

        public void ChangeCurrentBuilding(Building nextBuilding)
        {
            // A new controller is created on each switch, so gold per tap, idle rate, costs and
            // the opponents controller are recomputed from the building's stored skills.
            currentBuildingController = new CurrentBuildingController(nextBuilding);
            // soldiersBuildingController must already exist here; SetUpBuildings creates it before
            // its first call to this method.
            soldiersBuildingController.SetUpSoldiers();
        }

        /// <summary>
        /// Only GENERAL buildings count: their idle powers are summed, then the research multiplier
        /// is applied once. For example, powers 100 and 50 with a multiplier of 1.5 give (long)(150
        /// * 1.5) = 225, and the cast drops any fraction.
        /// </summary>
        public long CalculateIdlePerSec()
        {
            long idlePerSec = 0;
            foreach(var building in buildings)
            {
                if(building.BuildingType == BuildingTypes.GENERAL)
                {
                    idlePerSec += SkillHelper.CalculatePower(building.Idle);
                }
            }
            idlePerSec = (long)(idlePerSec * GeneralResearchBuildingController.BonusIdleMultiplier);
            return idlePerSec;
        }

        public void Reset()
        {
            // The new list is saved before SetUpBuildings, which replaces the field with whatever
            // StorageHelper.LoadBuildings returns.
            buildings = StorageHelper.CreateBuildings();
            Save();
            SetUpBuildings();
        }

        public void Save()
        {
            StorageHelper.SaveBuildings(buildings);
        }

        /// <summary>
        /// Returns true for an empty list, and false at the first building that is not built.
        /// </summary>
        public static bool AllBuildingsBuilded()
        {
            foreach (var building in buildings)
            {
                if (building.Builded == false)
                    return false;
            }
            return true;
        }

        public static bool AllAreaCleared()
        {
            foreach (var building in buildings)
            {
                if (building.Opponents.Destroyed == false)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Non-GENERAL buildings are ignored, so this returns true when no general building has a
        /// tap level below its MaxLevel.
        /// </summary>
        public static bool AllGeneralUpgradedTaptoMax()
        {
            foreach (var building in buildings)
            {
                if (building.BuildingType == BuildingTypes.GENERAL && building.Tap.Level < building.Tap.MaxLevel)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Works like the tap check but uses the given threshold: with level 10, any general
        /// building at idle level 9 makes this false.
        /// </summary>
        public static bool AllGeneralUpgradedIdleTo(int level)
        {
            foreach (var building in buildings)
            {
                if (building.BuildingType == BuildingTypes.GENERAL && building.Idle.Level < level)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Each of these lookups returns the first building of its type, or null if there is none.
        /// The controllers built from them in SetUpBuildings receive that null.
        /// </summary>
        private static Building Soldiersbuilding()
        {
            return Buildings.FirstOrDefault(b => b.BuildingType == BuildingTypes.SOLDIERS_RESEARCH);
        }
        private static Building Researchbuilding()
        {
            return Buildings.FirstOrDefault(b => b.BuildingType == BuildingTypes.GENERAL_RESEARCH);
        }

        private static Building AchievementsBuilding()
        {
            return Buildings.FirstOrDefault(b => b.BuildingType == BuildingTypes.ACHIEVEMENTS);
        }

        private static Building Blessedbuilding()
        {
            return Buildings.FirstOrDefault(b => b.BuildingType == BuildingTypes.BLESSED);
        }

        /// <summary>
        /// Throws InvalidOperationException when no building has ID 1, because SetUpBuildings needs
        /// a starting building.
        /// </summary>
        private Building FirstBuilding()
        {
            var building = Buildings.FirstOrDefault(b => b.BuildingID == 1);
            if (building == null)
            {
                throw new System.InvalidOperationException();
            }
            return building;
        }

        private void SetUpBuildings()
        {
            buildings = StorageHelper.LoadBuildings();

            // The controllers are created before ChangeCurrentBuilding, which calls SetUpSoldiers
            // on the soldiers controller.
            soldiersBuildingController = new SoldiersBuildingController(Soldiersbuilding());
            generalResearchBuildingController = new GeneralResearchBuildingController(Researchbuilding());
            achievementsController = new AchievementsController();
            bonusesController = new BonusesController();

            ChangeCurrentBuilding(FirstBuilding());
        }
    }
}
