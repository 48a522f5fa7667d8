using UnityEngine;
using System.Collections;

[System.Serializable]
public class triggerpresent : MonoBehaviour
{
	public bool present;
	public bool candy;
	public bool heart;
	public bool collectable;
	public bool dragonCustume;
	public bool vdayHeart;
	public bool freeGuy;
	public int gotten;
	public int clipNumber;
	public string clipInstance;
	public string gotoLevel;
	public GameObject soulPoof;
	public GameObject thePoof;
	public bool submarine;
	public bool coptor;
	public bool sled;
	public bool powerDown;
	public bool powerDownStays;
	public GameObject lightNorm;
	public GameObject lightAlt;
	public bool snowSwitchOn;
	public bool snowSwitchOff;
	public GameObject snow;
	public bool coptorStays;
	public bool fuel;
	public bool spaceOrb;
	public string player;
	public bool owc;

	public virtual void Awake()
	{
		player = PlayerPrefs.GetString("player");
		if (!owc)
		{
			gotoLevel = PlayerPrefs.GetString("gotoLevel");
		}
		else if (owc)
		{
			gotoLevel = "1000";
		}
	}

	public virtual void Start()
	{
		clipInstance = "clip" + clipNumber + gotoLevel;
		gotten = PlayerPrefs.GetInt(player + clipInstance, gotten);
		Component[] children;
		if (gotten == 1)
		{
			collectable = false;
			children = gameObject.GetComponentsInChildren(typeof(Transform));
			for (int i = 0; i < children.Length; i++)
			{
				// Runs only when this pickup's save key already holds 1, so an item collected before
				// is tinted, not hidden. Color is a struct, so each step reads material.color, sets
				// one channel and writes it back; changing only the copy would leave the renderer as
				// it was. Reading .material gives each renderer its own material instance, so the
				// tint never spreads to objects sharing that material. Every Transform returned, the
				// root included, needs a Renderer here. Red is cleared first.
				Color color = children[i].GetComponent<Renderer>().material.color;
				color.r = 0;
				children[i].GetComponent<Renderer>().material.color = color;
				// Green goes to half. Each step reads the color again, so it builds on the value
				// just written.
				color = children[i].GetComponent<Renderer>().material.color;
				color.g = 0.5f;
				children[i].GetComponent<Renderer>().material.color = color;
				// Blue goes to full.
				color = children[i].GetComponent<Renderer>().material.color;
				color.b = 1;
				children[i].GetComponent<Renderer>().material.color = color;
				// Alpha goes to 1, so a transparent child becomes opaque. Every child ends at
				// (0, 0.5, 1, 1), a fixed blue-green whatever its own color was.
				color = children[i].GetComponent<Renderer>().material.color;
				color.a = 1;
				children[i].GetComponent<Renderer>().material.color = color;
			}
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.CompareTag("Player"))
		{
			if (present && collectable)
			{
				other.gameObject.SendMessage("Present");
				Instantiate(thePoof, transform.position, transform.rotation);
				Instantiate(soulPoof, transform.position, transform.rotation);
				gotten = 1;
				PlayerPrefs.SetInt(player + clipInstance, gotten);
				Destroy(gameObject);
			}
			else if (present && !collectable)
			{
				Instantiate(thePoof, transform.position, transform.rotation);
				other.gameObject.SendMessage("PresentGotten");
				gotten = 1;
				PlayerPrefs.SetInt(player + clipInstance, gotten);
				Destroy(gameObject);
			}
			else if (heart)
			{
				other.gameObject.SendMessage("heart");
				Instantiate(thePoof, transform.position, transform.rotation);
				Destroy(gameObject);
			}
			if (vdayHeart)
			{
				other.gameObject.SendMessage("vheart");
				Instantiate(thePoof, transform.position, transform.rotation);
				Destroy(gameObject);
			}
			if (fuel)
			{
				other.gameObject.SendMessage("fuelUp");
				Instantiate(thePoof, transform.position, transform.rotation);
			}
			if (submarine)
			{
				if (snowSwitchOff)
				{
					snowOff();
				}
				other.gameObject.SendMessage("submarineCostume");
				Destroy(gameObject);
			}
			if (coptorStays)
			{
				other.gameObject.SendMessage("coptorCostume");
			}
			if (coptor)
			{
				other.gameObject.SendMessage("coptorCostume");
				Destroy(gameObject);
			}
			if (sled)
			{
				other.gameObject.SendMessage("sled");
				Destroy(gameObject);
			}
			if (dragonCustume)
			{
				other.gameObject.SendMessage("dragonCostume");
				other.gameObject.SendMessage("setDragonGame");
				Destroy(gameObject);
			}
			if (powerDown)
			{
				if (snowSwitchOn)
				{
					snowOn();
				}
				other.gameObject.SendMessage("nodragonCostume");
				Destroy(gameObject);
			}
			if (powerDownStays)
			{
				other.gameObject.SendMessage("nodragonCostume");
			}
			if (freeGuy)
			{
				other.gameObject.SendMessage("freeGuy");
				Instantiate(soulPoof, transform.position, transform.rotation);
				Destroy(gameObject);
			}
			else if (candy)
			{
				other.gameObject.SendMessage("Candy");
				Instantiate(soulPoof, transform.position, transform.rotation);
				Destroy(gameObject);
			}
			else if (spaceOrb)
			{
				other.gameObject.SendMessage("Candy");
				Instantiate(soulPoof, transform.position, transform.rotation);
				Destroy(transform.parent.gameObject);
			}
		}
	}

	public virtual void normalLight()
	{
		lightNorm.gameObject.SetActiveRecursively(true);
		lightAlt.gameObject.SetActiveRecursively(false);
	}

	public virtual void altLight()
	{
		lightNorm.gameObject.SetActiveRecursively(false);
		lightAlt.gameObject.SetActiveRecursively(true);
	}

	public virtual void snowOff()
	{
		snow = GameObject.Find("snow");
		snow.gameObject.GetComponent<ParticleEmitter>().emit = false;
	}

	public virtual void snowOn()
	{
		snow = GameObject.Find("snow");
		snow.gameObject.GetComponent<ParticleEmitter>().emit = true;
	}
}
