// Stand-in for the Invector third-person controller kit: characters with health (and the
// player's stamina) that take damage and report their death, the melee input's movement
// switches and the melee weapon's damage. No movement or AI.
using System;
using UnityEngine;
using UnityEngine.Events;

namespace Invector.CharacterController
{
    public class vDamage
    {
        public int damageValue;
    }

    public class vCharacter : MonoBehaviour
    {
        public float maxHealth = 100, currentHealth;
        public UnityEvent<GameObject> onDead = new UnityEvent<GameObject>();

        protected virtual void Start() { currentHealth = maxHealth; }

        // onDead fires once, when health reaches 0.
        public void TakeDamage(vDamage damage)
        {
            if (currentHealth <= 0) return;
            currentHealth = Math.Max(currentHealth - damage.damageValue, 0);
            if (currentHealth == 0) onDead.Invoke(gameObject);
        }

        internal override string Describe() { return "health " + currentHealth + "/" + maxHealth; }
    }

    public class vThirdPersonMotor : vCharacter
    {
        public float maxStamina = 100, currentStamina;

        protected override void Start()
        {
            base.Start();
            currentStamina = maxStamina;
        }

        internal override string Describe() { return base.Describe() + ", stamina " + currentStamina + "/" + maxStamina; }
    }

    public class vThirdPersonController : vThirdPersonMotor { }

    public class GenericInput
    {
        public bool useInput = true;
    }

    public class vMeleeCombatInput : MonoBehaviour
    {
        public GenericInput horizontalInput = new GenericInput(), verticallInput = new GenericInput();
        internal override string Describe() { return horizontalInput.useInput || verticallInput.useInput ? null : "movement frozen"; }
    }

    public class vMeleeWeapon : MonoBehaviour
    {
        public vDamage damage = new vDamage();
        internal override string Describe() { return "damage " + damage.damageValue; }
    }
}
