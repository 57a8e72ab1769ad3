/*
 * Holds a fixed fight time of 15, exposed read-only through FightTime and never changed.
 */
using ClickerCore.Model;
using UnityEngine;

namespace ClickerCore
{
    public class FightController
    {
        private float fightTime = 15f;

        public FightController()
        {

        }

        public float FightTime => fightTime;
    }
}
