/*
 * Wraps an Opponents model and keeps a working Health that can be lowered, while StartingHealth
 * reads the model's unchanged value. ResetHealth copies that value back, and DestroyOpponents sets
 * the model's Destroyed flag.
 */
using ClickerCore.Model;


namespace ClickerCore
{
    public class OpponentsController
    {
        private Opponents Opponents;

        public OpponentsController(Opponents opponents)
        {
            SetUpOpponents(opponents);
        }


        public long Health { get; set; }

        public long StartingHealth { get { return Opponents.Health; } }

        public bool Destroyed { get { return Opponents.Destroyed; } }

        public int Quantity { get { return Opponents.Quantity; } }

        public void ResetHealth()
        {
            Health = Opponents.Health;
        }

        public void DestroyOpponents()
        {
            Opponents.Destroyed = true;
        }

        private void SetUpOpponents(Opponents opponents)
        {
            Opponents = opponents;
            Health = opponents.Health;
        }
    }
}
