/*
 * Tracks a player's survival stats (health, energy, fullness, radiation, oxygen, water and
 * warmth), changes them each tick and shows them on StatBar UI elements. Awake fills every stat to
 * its maximum and sends the maxima to the bars. UpdateStats then applies per-tick rates, turns any
 * stat below zero into health damage, and runs the matching Update method, which clamps the value
 * and redraws its bar. The Change methods let other code add or remove amounts, and ChangeHealth
 * plays a red or green flash and can call PlayerController.Death once health reaches zero.
 * Warnings for low stats are throttled by per-stat timers and written to the game controller's
 * loot journal.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class PlayerData : MonoBehaviour {



	//UI circle
	public StatBar barHealth;
	public StatBar barEnergy;
	public StatBar barRad;
	public StatBar barFulness;
	public StatBar barOxygen;
	public StatBar barWater;
	public StatBar barWarm;

	//Info weapon
	public Text WeaponStats;

	//Counters
	public List<int> counterKilled;
	public List<int> counterGathered;

	//Energy
	public bool useEnergy = true;
	public float energyRegenPerSecond = 2f;
	/// <summary>
	/// The energy step for one call is the per-second rate times Time.fixedDeltaTime. It is
	/// computed on first read and cached in energyRegenStore, so later edits to
	/// energyRegenPerSecond have no effect once the cache is nonzero. Example: 2 per second with a
	/// 0.02 step gives 0.04 per call. Fullness, oxygen and water use the same caching.
	/// </summary>
	float energyRegenModifier {
		get {
			if (energyRegenStore == 0f) {
				energyRegenStore = energyRegenPerSecond * Time.fixedDeltaTime;
			}
			return energyRegenStore;
		}
	}
	float energyRegenStore;

	//Fulness
	public bool useFulness = true;
	public float fulnessRegenPerSecond = -0.2f;
	float fulnessRegenModifier {
		get {
			if (fulnessRegenStore == 0f) {
				fulnessRegenStore = fulnessRegenPerSecond * Time.fixedDeltaTime;
			}
			return fulnessRegenStore;
		}
	}
	float fulnessRegenStore;

	//Rad
	public bool useRad = true;
	public float radRegenPerSecond = -0.2f;

	public float radResistance = 3;

	/// <summary>
	/// Unlike the cached modifiers, this one is not scaled by fixedDeltaTime and is recomputed on
	/// every read. Each read overwrites radRegenPerSecond with -1/(radResistance*200): resistance 3
	/// gives -1/600, about -0.00167 per call. A resistance of 0 gives negative infinity.
	/// </summary>
	float radRegenModifier {
		get
		{
			radRegenPerSecond = - 1/ (radResistance*200);
			return radRegenPerSecond;
		}
	}
	float radRegenStore;
	public float hungryModifier = 0.3f;
	public string hungryText = "I am hungry";
	public float hungryTime = 20f;
	/// <summary>
	/// Countdown between hunger messages. It only decreases while fullness is under its threshold
	/// and restarts at hungryTime after each message.
	/// </summary>
	public float hungryTimer;


	public float radModifier = 0.3f;
	public string radText = "I feel bad";
	public float radTime = 20f;
	public float radTimer;


	//Oxygen
	public bool useOxygen = true;
	public float oxygenUnderRegenPerSecond = -3f;
	float oxygenUnderRegenModifier {
		get {
			if (oxygenUnderRegenStore == 0f) {
				oxygenUnderRegenStore = oxygenUnderRegenPerSecond * Time.fixedDeltaTime;
			}
			return oxygenUnderRegenStore;
		}
	}
	float oxygenUnderRegenStore;
	public float oxygenOverRegenPerSecond = 11f;
	float oxygenOverRegenModifier {
	get {
		if (oxygenOverRegenStore == 0f) {
			oxygenOverRegenStore = oxygenOverRegenPerSecond * Time.fixedDeltaTime;
		}
		return oxygenOverRegenStore;
	}
	}
	float oxygenOverRegenStore;

	//Water
	public bool useWater = true;
	public float waterRegenPerSecond = -0.2f;
	float waterRegenModifier {
		get {
			if (waterRegenStore == 0f) {
				waterRegenStore = waterRegenPerSecond * Time.fixedDeltaTime;
			}
			return waterRegenStore;
		}
	}
	float waterRegenStore;

	//Inventory
	public int InventorySize;
	public int InventoryMaxSize = 15;

	//Warm
	public bool useWarm = true;
	public float warmmax;
	public float warmcurrent;
	public float WarmResistance = 3;
	public float warmModifier = 0.2f;
	public string warmText = "I am ...";
	public float warmTime = 20f;
	public float warmTimer;
	public float _WarmRegenPerSecond;
	/// <summary>
	/// Recomputed on each read as -30/(WarmResistance*60): resistance 3 gives about -0.167 per
	/// second.
	/// </summary>
	public float WarmRegenPerSecond {
		get
		{
			_WarmRegenPerSecond = -30 / (WarmResistance * 60);
			return _WarmRegenPerSecond;
		}

	}

	/// <summary>
	/// Recomputed on every read, so a change to WarmResistance takes effect on the next tick. With
	/// a 0.02 step and resistance 3, this is about -0.0033 per call.
	/// </summary>
	float WarmRegenModifier
	{
		get
		{
			WarmRegenStore = WarmRegenPerSecond * Time.fixedDeltaTime;
			return WarmRegenStore;
		}
	}
	float WarmRegenStore;

	public UnderwaterCamera underwaterCamera;
	public Animator redEffectAnimator;
   //Weapon
   public WeaponController wc;
   public int numberofweapon;
   public GameObject goBarOxygen;
   public ItemType typeofitem;
   public int Score;
   public GameState gameState;

   //Recipe
   public RecipeList recList;

	//Health
	public float healthMax;
	public float healthCurrent;

	//Energy
	public float energyMax;
	public float energyCurrent;

	//Fulness
	public float fulnessMax;
	public float fulnessCurrent;

	//Oxygen
	public float oxygenMax;
	public float oxygenCurrent;

	//Water
	public float waterMax;
	public float waterCurrent;

	//rad
	public float radMax;
	public float radCurrent;

	PlayerController playerController;

	void Awake()
	{
		healthCurrent = healthMax;
		energyCurrent = energyMax;
		fulnessCurrent = fulnessMax;
		oxygenCurrent = oxygenMax;
		waterCurrent = waterMax;
		warmcurrent = warmmax;
		radCurrent = radMax;

		// Bars take ints, so fractional values are truncated for display.
		barHealth.SetMax((int)healthMax);
		barHealth.SetCurrent((int)healthCurrent);
		barEnergy.SetMax((int)energyMax);
		barEnergy.SetCurrent((int)energyCurrent);
		barFulness.SetMax((int)fulnessMax);
		barFulness.SetCurrent((int)fulnessCurrent);
		barOxygen.SetMax((int)oxygenMax);
		barOxygen.SetCurrent((int)oxygenCurrent);
		// The radiation and warmth bars are touched only when their stat is enabled, and the water
		// bar only when it is assigned.
		if (useRad)
		{
			barRad.SetMax((int)radMax);
			barRad.SetCurrent((int)radCurrent);
		}
		if (useWarm)
		{
			barWarm.SetMax((int)warmmax);
			barWarm.SetCurrent((int)warmcurrent);
		}
		if (barWater != null) {
			barWater.SetMax((int)waterMax);
			barWater.SetCurrent((int)waterCurrent);
		}
		// UpdateHealth relies on this reference when it checks for death.
		playerController = FindObjectOfType<PlayerController>();
	}

	public void UpdateStats()
	{
		UpdateHealth();
		// Rates apply only in GameState.Play, but clamping, bar redraws and the ammo text run in
		// every state.
		if (gameState == GameState.Play)
		{
			if (useEnergy)
			{
				energyCurrent += energyRegenModifier;
			}
			if (useFulness)
			{
				fulnessCurrent += fulnessRegenModifier;
				// A stat pushed below zero passes its negative value to ChangeHealth as damage
				// before its Update method clamps it back to 0. For example, fullness at 0 with a
				// -0.004 step becomes -0.004, health loses 0.004, and fullness returns to 0. An
				// empty stat therefore drains health at its own per-call rate.
				if (fulnessCurrent < 0) { ChangeHealth(fulnessCurrent); }
			}
			if (useRad)
			{
				radCurrent += radRegenModifier;
				if (radCurrent < 0) { ChangeHealth(radCurrent); }
			}
			if (useWarm)
			{
				warmcurrent += WarmRegenModifier;
				if (warmcurrent < 0) { ChangeHealth(warmcurrent); }
			}
			if (useOxygen)
			{
				// underwaterCamera has to be assigned while useOxygen is on. Under water oxygen
				// falls; above water it refills at the separate positive rate.
				if (underwaterCamera.isUnder)
				{
					oxygenCurrent += oxygenUnderRegenModifier;
				}
				else
				{
					oxygenCurrent += oxygenOverRegenModifier;
				}
				if (oxygenCurrent < 0) { ChangeHealth(oxygenCurrent); }
			}
			if (useWater)
			{
				waterCurrent += waterRegenModifier;
				if (waterCurrent < 0) { ChangeHealth(waterCurrent); }
			}
		}

		UpdateEnergy();

		if (useRad)
		{
			UpdateRad();
		}

		UpdateFulness();

		// Oxygen and water are clamped and redrawn even when their use flags are off.
		UpdateOxygen();

		UpdateWater();

		if (useWarm)
		{
			UpdateWarm();
		}

		UpdateWeaponBullet();

	}

	public void UpdateHealth()
	{
		healthCurrent = Mathf.Clamp(healthCurrent, 0, healthMax);
		barHealth.SetCurrent((int)healthCurrent);

		// Death is not triggered while time is paused or while the player controller is inactive.
		if (healthCurrent <= 0 && Time.timeScale>0f && playerController.isActive)
		{
			playerController.Death();
		}
	}

	public void UpdateEnergy()
	{
		energyCurrent = Mathf.Clamp(energyCurrent, 0, energyMax);
		barEnergy.SetCurrent((int)energyCurrent);
	}

	public void UpdateFulness()
	{
		fulnessCurrent = Mathf.Clamp(fulnessCurrent, 0, fulnessMax);

		// Warns when fullness drops below hungryModifier of its max, e.g. under 30 of 100 with
		// 0.3. The timer falls by one fixed step per call. At zero it posts hungryText, hides the
		// journal's ImageRes and restarts at hungryTime. If the timer starts at 0, the first
		// warning is immediate.
		if (fulnessCurrent < hungryModifier * fulnessMax)
		{
			hungryTimer -= Time.fixedDeltaTime;
			if (hungryTimer <= 0)
			{
				GameController.Instance.lootJournal.AddText(hungryText, true);
				GameController.Instance.lootJournal.ImageRes.enabled = false;
				hungryTimer = hungryTime;
			}
		}
		barFulness.SetCurrent((int)fulnessCurrent);
	}

	public void UpdateRad()
	{
		radCurrent = Mathf.Clamp(radCurrent, 0, radMax);

		// Same throttled warning as fullness, using radModifier, radTimer and radTime.
		if (radCurrent < radModifier * radMax)
		{
			radTimer -= Time.fixedDeltaTime;
			if (radTimer <= 0)
			{
				GameController.Instance.lootJournal.AddText(radText, true);
				GameController.Instance.lootJournal.ImageRes.enabled = false;
				radTimer = radTime;
			}
		}
		barRad.SetCurrent((int)radCurrent);
	}
	public void UpdateWarm()
	{
		warmcurrent = Mathf.Clamp(warmcurrent, 0, warmmax);

		// Same throttle as fullness, but the journal image is left as it is.
		if (warmcurrent < warmModifier * warmmax)
		{
			warmTimer -= Time.fixedDeltaTime;
			if (warmTimer <= 0)
			{
				GameController.Instance.lootJournal.AddText(warmText, true);
				warmTimer = warmTime;
			}
		}
		barWarm.SetCurrent((int)warmcurrent);
	}

	public void UpdateOxygen()
	{
		oxygenCurrent = Mathf.Clamp(oxygenCurrent, 0, oxygenMax);
		barOxygen.SetCurrent((int)oxygenCurrent);
	}

	public void UpdateWater()
	{
		waterCurrent = Mathf.Clamp(waterCurrent, 0, waterMax);
		if (barWater != null) {
			barWater.SetCurrent((int)waterCurrent);
		}
	}

	public void ChangeHealth(float amount)
	{
		// A zero amount plays no flash but still goes through UpdateHealth for clamping and
		// redraw.
		if(amount<0)
		{
			redEffectAnimator.SetTrigger("AnimateRed");
		}
		else if(amount > 0)
			redEffectAnimator.SetTrigger("AnimateGreen");
		healthCurrent += amount;
		UpdateHealth();
	}

	public void ChangeEnergy(float amount)
	{
		if (useEnergy)
		{
		energyCurrent += amount;
		UpdateEnergy();
		}
	}
 
   public void UpdateWeaponBullet() {
             // Reserve is spare magazines times magazine size, so 12 loaded with 3 magazines of 30
             // reads "12 / 90". numberofweapon must be a valid index into wc.weapons.
             int inMag = wc.weapons[numberofweapon].bulletsInMag;
             int reserve = wc.weapons[numberofweapon].bulletsMag * wc.weapons[numberofweapon].bulletsMagSize;
             WeaponStats.text =  inMag.ToString() + " / " + reserve.ToString();
   }

	public void ChangeFulness(float amount)
	{
		if (useFulness)
		{
			fulnessCurrent += amount;
			// Only the change itself, not the overshoot, goes to health, and only when the change
			// is negative. For example, fullness 5 with -10 ends at -5, health loses 10, and then
			// UpdateFulness clamps fullness to 0. Radiation, warmth, oxygen and water follow the
			// same rule.
			if(fulnessCurrent < 0 && amount<0)
			{ ChangeHealth(amount); }
			UpdateFulness();
		}
	}

	public void ChangeRad(float amount)
	{
        // Дроп Радиации в здоровье
		if (useRad) 
		{
			radCurrent += amount;
			if (radCurrent < 0 && amount < 0)
				{ ChangeHealth(amount); }
			UpdateRad();
		}
	}

	public void ChangeWarm(float amount)
	{
		if (useWarm) 
		{
			warmcurrent += amount;
			if (warmcurrent < 0 && amount < 0)
				{ ChangeHealth(amount); }
			UpdateWarm();
		}
	}
	public void ChangeOxygen(float amount)
	{
		if (useOxygen)
		{
			oxygenCurrent += amount;
			if (oxygenCurrent < 0 && amount < 0)
			{ ChangeHealth(amount); }
			UpdateOxygen();
		}
	}

	public void ChangeWater(float amount)
	{
		if (useWater)
		{
			waterCurrent += amount;
            if (waterCurrent < 0 && amount < 0)
            { ChangeHealth(amount); }
            UpdateWater();
		}
	}

	public void ChangeStats(float health, float energy, float fulness, float oxygen, float water, float rad)
	{
		// Warmth is not part of this sequence. Each Change call checks its own use flag, except
		// health, which has none.
		ChangeHealth(health);
		ChangeEnergy(energy);
		ChangeFulness(fulness);
		ChangeOxygen(oxygen);
		ChangeWater(water);
		ChangeRad(rad);
	}

	public void ChangeMaxStats(float health, float energy, float warm, float warmCoaf)
	{
		// Only the maxima and warm resistance change. Current values and bar maxima stay as they
		// are, and current values are clamped against the new maxima on the next update.
		healthMax += health;
		energyMax += energy;
		warmmax += warm;
		WarmResistance += warmCoaf;

	}

}
