/*
 * Caches the soldiers building's tap and idle power from its skills; that power is 0 at skill
 * level 0. The constructor computes nothing, so both properties read 0 until SetUpSoldiers or the
 * Calculate methods run. They must be rerun after an upgrade.
 */
using ClickerCore.Model;

namespace ClickerCore
{
    public class SoldiersBuildingController
    {
        private long soldiersTapPower;
        private long soldiersIdlePower;

        private Building soldiersBuilding;

        public SoldiersBuildingController(Building soldiersBuilding)
        {
            this.soldiersBuilding = soldiersBuilding;
        }

        public long SoldiersTapPower { get { return soldiersTapPower; } }

        public long SoldiersIdlePower { get { return soldiersIdlePower; } }

        public void CalculateSoldiersTapPower()
        {
            soldiersTapPower = soldiersBuilding.Tap.CalculatePower();
        }

        public void CalculateSoldiersIdlePower()
        {
            soldiersIdlePower = soldiersBuilding.Idle.CalculatePower();

        }

        public void SetUpSoldiers()
        {
            CalculateSoldiersTapPower();
            CalculateSoldiersIdlePower();
        }
    }
}
