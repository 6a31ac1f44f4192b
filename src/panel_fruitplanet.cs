/*
 * Shows a fruit planet's production speed, next upgrade cost and sprites, and upgrades the planet
 * on request through FruitPlanetManager. At the top level the cost is replaced by a grey MAX.
 */
using UnityEngine;
using UnityEngine.UI;
public class panel_fruitplanet : MonoBehaviour {
	public Text text_speed;
	public Text text_cost;
	public Image img_fruit;
	public Image img_planet;
	private string id;
	private Color color_cost;
	void Awake()
	{
		// The cost text's starting color is saved so that a panel reopened for a planet below max
		// level can undo the grey.
		color_cost = text_cost.color;
	}
	public void openPanel(string id)
	{
        this.gameObject.SetActive(true);
		this.id = id;
		text_speed.text = Singleton<FruitPlanetManager>.Instance.getFruitMakeSpeed(id)+ string.Empty;
		text_cost.text = Singleton<FruitPlanetManager>.Instance.getNextUpgradeCost(id)+ string.Empty;
		img_fruit.sprite = Singleton<FruitPlanetManager>.Instance.getFruitPlanetFruit(id);
		img_planet.sprite= Singleton<DataBase>.Instance.getSprite(id);
		
		if(Singleton<FruitPlanetManager>.Instance.isMaxLevel(id))
		{
			text_cost.text = "MAX";
			text_cost.color = Color.gray;
		}
		else text_cost.color = color_cost;
	}
	public void LevelUp()
	{
		// The labels are refreshed whether or not the upgrade succeeds; only a success plays the
		// sound.
		if(Singleton<FruitPlanetManager>.Instance.UpgradeTree(id))
		{
			Singleton<SoundManager>.Instance.playSound("suc");
		}
		text_speed.text = Singleton<FruitPlanetManager>.Instance.getFruitMakeSpeed(id)+ string.Empty;
		text_cost.text = Singleton<FruitPlanetManager>.Instance.getNextUpgradeCost(id)+ string.Empty;
		if(Singleton<FruitPlanetManager>.Instance.isMaxLevel(id))
		{
			text_cost.text = "MAX";
			text_cost.color = Color.gray;
		}
	}
}
