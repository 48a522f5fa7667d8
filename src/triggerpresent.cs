using UnityEngine;using System.Collections;[System.Serializable]
 public class triggerpresent:MonoBehaviour{public 
 bool present;public 
 bool candy;public 
 bool heart;public 
 bool collectable;public 
 bool dragonCustume;public 
 bool vdayHeart;public 
 bool freeGuy;public 
 int gotten;public 
 int clipNumber;public 
 string clipInstance;public 
 string gotoLevel;public 
 GameObject soulPoof;public 
 GameObject thePoof;public 
 bool submarine;public 
 bool coptor;public 
 bool sled;public 
 bool powerDown;public 
 bool powerDownStays;public 
 GameObject lightNorm;public 
 GameObject lightAlt;public 
 bool snowSwitchOn;public 
 bool snowSwitchOff;public 
 GameObject snow;public 
 bool coptorStays;public 
 bool fuel;public 
 bool spaceOrb;public 
 string player;public 
 bool owc;public virtual
 void Awake(){player=(PlayerPrefs.GetString("player"));if(!owc){gotoLevel=(PlayerPrefs.GetString(
 "gotoLevel"));}else if(owc){gotoLevel=("1000");}}public virtual
 void Start(){clipInstance=(("clip")+clipNumber)+gotoLevel;gotten=(PlayerPrefs.GetInt(
 string.Empty+player+clipInstance,gotten));Component[]
 children;if(gotten==
 1){collectable=(false);children=(gameObject.GetComponentsInChildren(
 typeof(
 Transform )));int
 i=0;int
 ed=((System.Array)children).Length;for(;i<
 ed;i++){int
 asd=0;Color
 C=(((Transform)children[i]).transform.GetComponent<Renderer>().material.color);
 // Runs only when this pickup's save key already holds 1, so an item collected before is tinted
 // instead of hidden. Color is a struct, so each channel is read, changed and written back to
 // material.color; changing only the copy would leave the renderer as it was. Reading .material
 // gives each renderer its own material instance, so the tint never spreads to other objects
 // sharing that material. Every Transform returned, the root included, needs a Renderer here. Red
 // is cleared first.
 float v=(C.r=(asd));((Transform)children[i]).transform.GetComponent<Renderer>().material.color=
 C;
 // Green goes to half strength. The four steps leave every child at (0, 0.5, 1, 1), a fixed
 // blue-green that ignores its original color.
 float
 half=(0.5f);Color
 C2=(((Transform)children[i]).transform.GetComponent<Renderer>().material.color);
 // The color is fetched again after the red write, so this step builds on the value just stored
 // rather than on an older copy.
 float
 sa=(C2.g=(half));((Transform)children[i]).transform.GetComponent<Renderer>().material.color=
 C2;int
 aw=(1);Color
 C3=(((Transform)children[i]).transform.GetComponent<Renderer>().material.color);
 // Blue is set to full through an int, so it is exactly 1.
 float
 qw=(C3.b=(aw));((Transform)children[i]).transform.GetComponent<Renderer>().material.color=
 C3;int
 afq=(1);Color
 C4=(((Transform)children[i]).transform.GetComponent<Renderer>().material.color);
 // Alpha is forced to 1, so a transparent child becomes fully opaque. The unused locals only hold
 // each assignment's result.
 float
 rrr=(C4.a=(afq));((Transform)children[i]).transform.GetComponent<Renderer>().material.color=
 C4;}}}public virtual
 void OnTriggerEnter(Collider other){if(((Component)other).gameObject.CompareTag("Player")){if(present
 &&
 collectable){((Component)other).gameObject.SendMessage("Present");GameObject
 rwer=((GameObject)Object.Instantiate(thePoof,((Component)this).transform.position,
 ((Component)this).transform.rotation));GameObject
 aaad=((GameObject)Object.Instantiate(soulPoof,((Component)this).transform.position,
 ((Component)this).transform.rotation));gotten=(1);PlayerPrefs.SetInt(string.Empty+player+clipInstance,
 gotten);Object.Destroy(((Component)this).gameObject);}else
 if(present&&!
 collectable){GameObject
 bfds=((GameObject)Object.Instantiate(thePoof,((Component)this).transform.position,
 ((Component)this).transform.rotation));((Component)other).gameObject.SendMessage(
 "PresentGotten");gotten=(1);PlayerPrefs.SetInt(string.Empty+player+clipInstance,
 gotten);Object.Destroy(((Component)this).gameObject);}else
 if(heart){((Component)other).gameObject.SendMessage("heart");GameObject
 hj=((GameObject)Object.Instantiate(thePoof,((Component)this).transform.position,
 ((Component)this).transform.rotation));Object.Destroy(((Component)this).gameObject);}if(
 vdayHeart){((Component)other).gameObject.SendMessage("vheart");GameObject
 fdf=((GameObject)Object.Instantiate(thePoof,((Component)this).transform.position,
 ((Component)this).transform.rotation));Object.Destroy(((Component)this).gameObject);}if(fuel){((Component)other).gameObject.SendMessage(
 "fuelUp");GameObject
 fhfd=((GameObject)Object.Instantiate(thePoof,((Component)this).transform.position,
 ((Component)this).transform.rotation));}if(submarine){if(snowSwitchOff){snowOff();}((Component)other).gameObject.SendMessage(
 "submarineCostume");Object.Destroy(((Component)this).gameObject);}if(coptorStays){((Component)other).gameObject.SendMessage(
 "coptorCostume");}if(this.coptor){((Component)other).gameObject.SendMessage("coptorCostume");Object.Destroy(((Component)this).gameObject);}if(
 sled){((Component)other).gameObject.SendMessage("sled");Object.Destroy(((Component)this).gameObject);}if(
 dragonCustume){((Component)other).gameObject.SendMessage("dragonCostume");((Component)other).gameObject.SendMessage(
 "setDragonGame");Object.Destroy(((Component)this).gameObject);}if(powerDown){if(snowSwitchOn){snowOn();}((Component)other).gameObject.SendMessage(
 "nodragonCostume");Object.Destroy(((Component)this).gameObject);}if(powerDownStays){((Component)other).gameObject.SendMessage(
 "nodragonCostume");}if(freeGuy){((Component)other).gameObject.SendMessage("freeGuy");GameObject
 ug=((GameObject)Object.Instantiate(soulPoof,((Component)this).transform.position,
 ((Component)this).transform.rotation));Object.Destroy(((Component)this).gameObject);}else
 if(candy){((Component)other).gameObject.SendMessage("Candy");GameObject
 ir=((GameObject)Object.Instantiate(soulPoof,((Component)this).transform.position,
 ((Component)this).transform.rotation));Object.Destroy(((Component)this).gameObject);}else
 if(spaceOrb){((Component)other).gameObject.SendMessage("Candy");GameObject
 orbPoof=((GameObject)Object.Instantiate(soulPoof,((Component)this).transform.position,
 ((Component)this).transform.rotation));Object.Destroy(((Component)((Component)this).transform.parent).gameObject);}}}public virtual
 void normalLight(){lightNorm.gameObject.SetActiveRecursively(
 true);lightAlt.gameObject.SetActiveRecursively(false);}public virtual
 void altLight(){lightNorm.gameObject.SetActiveRecursively(false);lightAlt.gameObject.SetActiveRecursively(
 true);}public virtual
 void snowOff(){snow=(GameObject.Find(
 "snow"));snow.gameObject.GetComponent<ParticleEmitter>().emit=(false);}public virtual
 void snowOn(){snow=(GameObject.Find(
 "snow"));snow.gameObject.GetComponent<ParticleEmitter>().emit=(true);}}
