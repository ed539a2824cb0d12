/*
 * Runs the bike and glove shop screen, keeping unlocks, the selected items, per-bike upgrade
 * levels and the coin balance in PlayerPrefs. Awake writes default strings and selections, and
 * Start then reads them to show the saved bike and glove. Check_Bike is the central refresh: it
 * shows one bike model, moves the upgrade panel and buttons, and calls Check_BikeValues and
 * CheckLocks. The purchase methods debit Total_Coins, write the changed flag string back, ask
 * MenuManager to refresh the coin display, and then redraw the affected view. Count_Bike is the
 * 1-based bike index that nearly every method shares.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing; 

public class UpgradeManager : MonoBehaviour 
{

/// <summary>
/// Static handle to the instance other scripts call; it is assigned in Awake, so the last instance
/// to wake replaces any earlier one.
/// </summary>
public static UpgradeManager myScript;
	[Header("Upgrade Details :")]
  	public GameObject[]  Bikes; 
 	public Image[]       BikesLogos;
 	public GameObject    BikeLock;
	public GameObject    Btn_Screen;
	public GameObject    Panel_BikeUpgrades;
	public GameObject    Panle_ColorPalet;
	public GameObject    Panel_Gloves;
	/// <summary>
	/// 1-based number of the bike being shown, so every array lookup in this class uses
	/// Count_Bike-1.
	/// </summary>
	public int 		     Count_Bike;
	/// <summary>
	/// Coin price per bike, indexed by bike number minus one; a bike can be bought only when this
	/// is strictly below Total_Coins.
	/// </summary>
	public int[]         BikeCost;
 	public GameObject    Btn_Next;
 	public GameObject    Btn_Buy;
 	public Text          Text_BikePrice; 
 	public Text          Text_BikeName; 
 	public Text          Text_PowerPrice; 
 	public Text          Text_HandlingPrice; 
 	public Text          Text_BrakingPrice;
 	public  string[]     ms_BikeNames;
 	/// <summary>
 	/// Base stat per bike before upgrades; Check_BikeValues adds 5 per bought level, up to 3
 	/// levels, to get the shown value.
 	/// </summary>
 	public int[]         u_PowerValues;     
 	public int[]         u_HandlingValues;  
 	public int[]         u_BrakingValues;   
// Mode Details
	[Header("Mode Details :")]
 	public Text          Text_ModeBikeName;
 	public Image         im_BikeIcon;
	public Sprite[]      BikeIcons;

	/// <summary>
	/// Coin price per glove, indexed by glove number minus one, compared with Total_Coins in the
	/// same strict way as BikeCost.
	/// </summary>
	public int[]         GlovesCost;
	public GameObject[]  GloveLocks;
 	public GameObject[]  GloveSelImage;
 	public Text[]        GlovesPrices;

 	public Text          Text_PowerValue;     
 	public Text          Text_HandlingValue;  
 	public Text          Text_BrakingValue; 
	public GameObject    Bar_PowerRed;     
 	public GameObject    Bar_HandlingRed;  
 	public GameObject    Bar_BrakingRed;  
 	public GameObject    Bar_PowerGreen;     
 	public GameObject    Bar_HandlingGreen;  
 	public GameObject    Bar_BrakingGreen;  
 	public GameObject    Bar_PowerWhite;     
 	public GameObject    Bar_HandlingWhite;  
 	public GameObject    Bar_BrakingWhite;

 	/// <summary>
 	/// Indicators that appear when a stat reaches level 3, in the order power, handling, braking
 	/// (indexes 0, 1, 2).
 	/// </summary>
 	public GameObject[] UpgradeFullObjs;
	/// <summary>
	/// Per-bike upgrade prices: x is paid to go from level 0 to 1, y from 1 to 2, and z from 2 to
	/// 3. The values are cast to int when charged.
	/// </summary>
	public Vector3[]    BikeUpgradePrices;
 	/// <summary>
 	/// Price labels for the next upgrade step, in the order power, handling, braking. They are left
 	/// empty once level 3 is reached.
 	/// </summary>
 	public Text[]       Text_PricePHB;

 	/// <summary>
 	/// Mission buttons that Unlock_AllMissions opens; the loop there reads 40 entries, so this
 	/// array needs at least that many.
 	/// </summary>
 	public GameObject[]   AllMissions_ToGoUnlock;
 

	/// <summary>
	/// Writes defaults only for keys that are missing, so saved progress is never overwritten.
	/// Because Awake runs before Start, Start can read these keys safely.
	/// </summary>
	void Awake()
	{
		myScript = this;
		if(!PlayerPrefs.HasKey(MyGamePrefs.Unlkd_Bikes))
		{
			// Unlock flags are one character per slot, '1' for owned, so this default owns only
			// the first bike of ten.
			PlayerPrefs.SetString(MyGamePrefs.Unlkd_Bikes,"1000000000");
		}
		if(!PlayerPrefs.HasKey(MyGamePrefs.Selected_Bike))
		{

			// Selections are stored 1-based, so 1 means the first bike.
			PlayerPrefs.SetInt(MyGamePrefs.Selected_Bike,1);
		}
		if(!PlayerPrefs.HasKey(MyGamePrefs.Unlkd_Gloves))
		{
			PlayerPrefs.SetString(MyGamePrefs.Unlkd_Gloves,"1000000000");
		}
		if(!PlayerPrefs.HasKey(MyGamePrefs.Selected_Glove))
		{

			PlayerPrefs.SetInt(MyGamePrefs.Selected_Glove,1);
		}

	
		// Each bike gets a three-digit level string for power, handling and braking, each '0' to
		// '3'. "000" means no upgrades bought.
		for(int i=0; i<MyGamePrefs.Bike_UpgradePHB.Length;i++)
		{
			if(!PlayerPrefs.HasKey(MyGamePrefs.Bike_UpgradePHB[i]))
			{
				PlayerPrefs.SetString(MyGamePrefs.Bike_UpgradePHB[i],"000");
			}
		}
	

	}
	void Start () 
	{
	
		// Count_Bike is set before Check_Bike runs, although Check_Bike assigns it again from its
		// argument.
		Count_Bike = PlayerPrefs.GetInt(MyGamePrefs.Selected_Bike);
		Check_Bike(PlayerPrefs.GetInt(MyGamePrefs.Selected_Bike));
		check_Gloves(PlayerPrefs.GetInt(MyGamePrefs.Selected_Glove));

	
	}
	// Update is called once per frame
	void Update () 
	{

	}

	/// <summary>
	/// Sets all ten bike flags to owned, lets the upgrade and store tween scripts update their
	/// buttons, and then redraws the current bike so its lock and Buy button go away.
	/// </summary>
	public void UnLock_AllBikes()
	{
		PlayerPrefs.SetString(MyGamePrefs.Unlkd_Bikes,"1111111111");
		Tween_Upgrade.myScript.Btn_UnlockAllBikes();
		Tween_Store.myScript.Store_Btn_UnLALLBikes();
		Check_Bike(Count_Bike);
	}
	public void Unlock_AllMissions()
	{
		// The unlocked-mission count is written first because the loop below reads its bound back
		// from PlayerPrefs.
		PlayerPrefs.SetInt(MyGamePrefs.Unlkd_Missions,40);
		for(int i=0; i<PlayerPrefs.GetInt(MyGamePrefs.Unlkd_Missions); i++)
		{
			// On each mission button, children 4, 1 and 0 are hidden and the Button component is
			// enabled, so the mission becomes clickable.
			AllMissions_ToGoUnlock[i].gameObject.transform.GetChild(4).gameObject.SetActive(false);
			AllMissions_ToGoUnlock[i].gameObject.transform.GetChild(1).gameObject.SetActive(false);
			AllMissions_ToGoUnlock[i].gameObject.transform.GetChild(0).gameObject.SetActive(false);
			AllMissions_ToGoUnlock[i].GetComponent<Button>().enabled = true;


		}
		Tween_Store.myScript.Store_Btn_UnLALLMissions();
		Tween_Mode.myScript.Btn_UnlockMissins();
	}

	/// <summary>
	/// Called for the bike at Count_Bike. If it is owned, it becomes the selected bike. Otherwise
	/// it is bought when its price is strictly below the balance, and a price equal to the balance
	/// is refused.
	/// </summary>
	public void Check_BikePurchase()
	{
		char[] tempChar = PlayerPrefs.GetString(MyGamePrefs.Unlkd_Bikes).ToCharArray();
		Debug.Log ("TemChar value: " + new string(tempChar));

		// Example: with "1100000000" and Count_Bike 2, index 1 is '1', so bike 2 is only selected
		// and no coins move.
		if (tempChar [Count_Bike - 1] == '1') {
			PlayerPrefs.SetInt (MyGamePrefs.Selected_Bike, Count_Bike);
		} else if (BikeCost [Count_Bike - 1] < PlayerPrefs.GetInt (MyGamePrefs.Total_Coins)) {
			MonoBehaviour.print ("Can Purhcase");
			// The flag string is rebuilt from the edited char array, and only this bike's position
			// changes.
			tempChar [Count_Bike - 1] = '1';
			PlayerPrefs.SetString (MyGamePrefs.Unlkd_Bikes, new string (tempChar));
			// Example: price 3000 with 5000 coins leaves 2000. Check_Coins then refreshes the coin
			// display, and Check_Bike shows the bike as owned.
			PlayerPrefs.SetInt (MyGamePrefs.Total_Coins, PlayerPrefs.GetInt (MyGamePrefs.Total_Coins) - BikeCost [Count_Bike - 1]);
			MenuManager.myScript.Check_Coins ();
			Check_Bike (Count_Bike);
		
		} else 
		{
			MonoBehaviour.print ("No Coins");
		}
	}

	/// <summary>
	/// Works like Check_GlovePurchase's bike counterpart, but GloveCount is a 1-based glove number
	/// passed by the button. An owned glove is selected without cost.
	/// </summary>
	public void Check_GlovePurchase(int GloveCount)
	{
		char[] tempChar = PlayerPrefs.GetString(MyGamePrefs.Unlkd_Gloves).ToCharArray();
	  if(tempChar[GloveCount-1]=='1')
		{
			PlayerPrefs.SetInt(MyGamePrefs.Selected_Glove,GloveCount);
		  check_Gloves(GloveCount);
		}
		else if(GlovesCost[GloveCount-1]<PlayerPrefs.GetInt(MyGamePrefs.Total_Coins))
		{
			MonoBehaviour.print("Can Purhcase");
			tempChar[GloveCount-1]='1';
			PlayerPrefs.SetString(MyGamePrefs.Unlkd_Gloves,new string(tempChar));
			PlayerPrefs.SetInt(MyGamePrefs.Total_Coins,PlayerPrefs.GetInt(MyGamePrefs.Total_Coins)-GlovesCost[GloveCount-1]);
			MenuManager.myScript.Check_Coins();
		  	check_Gloves(GloveCount);
		}
		else
		{
			MonoBehaviour.print("No Coins");
		}

	}
	/// <summary>
	/// Redraws glove slots from the unlock string. The slot TempCount-1 loses its lock and shows
	/// the selection marker, and it becomes the saved glove only if owned. Other owned slots are
	/// unlocked and labelled "Available".
	/// </summary>
	private void check_Gloves(int TempCount)
	{
		char[] tempNewChar = PlayerPrefs.GetString(MyGamePrefs.Unlkd_Gloves).ToCharArray();
		for (int i = 0; i < Bikes.Length; i++) 
		{
			// Slots that are neither chosen nor owned are not touched here, so they keep whatever
			// state the scene gave them.
			if(i==TempCount-1)
			{
				GloveLocks[i].gameObject.SetActive(false);
				GloveSelImage[i].gameObject.SetActive(true);
				if(tempNewChar[TempCount-1]=='1')
				{
					PlayerPrefs.SetInt(MyGamePrefs.Selected_Glove,TempCount);
					GlovesPrices[i].text = string.Empty;
				}
			}

			else if(tempNewChar[i]=='1')
			{
				GloveLocks[i].gameObject.SetActive(false);
				GloveSelImage[i].gameObject.SetActive(false);
				// Owned but unselected gloves get a fixed label position and a smaller font for
				// the "Available" text.
				GlovesPrices[i].transform.localPosition = new Vector3(0,-31.29f,0);
				GlovesPrices[i].fontSize = 12;
				GlovesPrices[i].text = "Available";
			}
		}

	}

	/// <summary>
	/// Makes BikeValue (1-based) the current bike. It shows only that model and highlights only its
	/// logo, saves it as selected if owned, and updates the price, name and menu icon. It then
	/// refreshes stats, the prev/next arrows and the lock state.
	/// </summary>
	public void Check_Bike(int BikeValue)
	{
		Count_Bike = BikeValue;
		for (int i = 0; i < Bikes.Length; i++)
		 {
			if(i==BikeValue-1)
			{
				Bikes[i].gameObject.SetActive(true);
				BikesLogos[i].color = MenuManager.myScript.Color_Sel;
				char[] tempChar = PlayerPrefs.GetString(MyGamePrefs.Unlkd_Bikes).ToCharArray();

				// The upgrade panel slides in to x -470 for an owned bike and out to -1500 for a
				// locked one, so upgrades can be bought only for owned bikes.
				if(tempChar[BikeValue-1]=='1') 
					{
						PlayerPrefs.SetInt(MyGamePrefs.Selected_Bike,BikeValue);
						iTween.MoveTo(Tween_Upgrade.myScript.Panel_Upgrades.gameObject,iTween.Hash(
										"x",-470, "time", 1,"islocal", true,"delay",0.2 , "easetype", iTween.EaseType.easeOutExpo));
					}
				else
					{
						iTween.MoveTo(Tween_Upgrade.myScript.Panel_Upgrades.gameObject,iTween.Hash(
										"x",-1500, "time", 1,"islocal", true,"delay",0.2 , "easetype", iTween.EaseType.easeOutExpo));
					}

				Text_BikePrice.text = string.Empty+BikeCost[BikeValue-1];
				Text_BikeName.text  = string.Empty+ms_BikeNames[BikeValue-1];
				MenuManager.myScript.BikeIcon_Show.GetComponent<Image>().sprite =  MenuManager.myScript.BikeIcons[BikeValue-1];
					// Stats are refreshed inside the loop for the matching index, so this runs
					// once for each call.
					Check_BikeValues();
			}
			else
			{
				Bikes[i].gameObject.SetActive(false);
				BikesLogos[i].color = Color.white;
			}
		
		}
		// The arrows are dimmed to a quarter alpha at the ends: Back at bike 1, and Next at bike
		// 10.
		if(BikeValue>1)
		{
			Tween_Upgrade.myScript.Btn_PrevBike.GetComponent<Image>().color = new Color(1,1,1,1f);
		}
		else
		{
			Tween_Upgrade.myScript.Btn_PrevBike.GetComponent<Image>().color = new Color(1,1,1,0.25f);
		}
		if(BikeValue<10)
		{
			Tween_Upgrade.myScript.Btn_NextBike.GetComponent<Image>().color = new Color(1,1,1,1f);
		}
		else
		{
			Tween_Upgrade.myScript.Btn_NextBike.GetComponent<Image>().color = new Color(1,1,1,0.25f);
		}

		// CheckLocks reads Count_Bike, which was set at the top of this method.
		CheckLocks();
	}

	/// <summary>
	/// Buys the next power level for the current bike, using the first character of its level
	/// string. Level 0 costs x, 1 costs y, 2 costs z; at level 3 none of the branches match and
	/// nothing happens.
	/// </summary>
	public void Check_PurchasePower()
	{
		char[] tempCha = PlayerPrefs.GetString(MyGamePrefs.Bike_UpgradePHB[Count_Bike-1]).ToCharArray();
		if(tempCha[0]=='0')
		{
			// The price must be strictly below the balance. Example: y = 500 with 600 coins raises
			// '1' to '2' and leaves 100.
			if((int)BikeUpgradePrices[Count_Bike-1].x<PlayerPrefs.GetInt(MyGamePrefs.Total_Coins))
			{
				tempCha[0]='1';
				PlayerPrefs.SetString(MyGamePrefs.Bike_UpgradePHB[Count_Bike-1],new string(tempCha));
				PlayerPrefs.SetInt(MyGamePrefs.Total_Coins,PlayerPrefs.GetInt(MyGamePrefs.Total_Coins) - (int)BikeUpgradePrices[Count_Bike-1].x);
				MenuManager.myScript.Check_Coins();
				// Check_BikeValues redraws the number, bars and price label with the new level.
				Check_BikeValues();
			}
			else
				{
					MonoBehaviour.print("Less Coins");
				}
			
		}
		else if(tempCha[0]=='1')
		{
			if((int)BikeUpgradePrices[Count_Bike-1].y<PlayerPrefs.GetInt(MyGamePrefs.Total_Coins))
			{
				tempCha[0]='2';
				PlayerPrefs.SetString(MyGamePrefs.Bike_UpgradePHB[Count_Bike-1],new string(tempCha));
				PlayerPrefs.SetInt(MyGamePrefs.Total_Coins,PlayerPrefs.GetInt(MyGamePrefs.Total_Coins) - (int)BikeUpgradePrices[Count_Bike-1].y);
				MenuManager.myScript.Check_Coins();
				Check_BikeValues();
			}
			else
				{
					MonoBehaviour.print("Less Coins");
				}
		}
			else if(tempCha[0]=='2')
		{
			if((int)BikeUpgradePrices[Count_Bike-1].z<PlayerPrefs.GetInt(MyGamePrefs.Total_Coins))
			{
				tempCha[0]='3';
				PlayerPrefs.SetString(MyGamePrefs.Bike_UpgradePHB[Count_Bike-1],new string(tempCha));
				PlayerPrefs.SetInt(MyGamePrefs.Total_Coins,PlayerPrefs.GetInt(MyGamePrefs.Total_Coins) - (int)BikeUpgradePrices[Count_Bike-1].z);
				MenuManager.myScript.Check_Coins();
				Check_BikeValues();
			}
			else
				{
					MonoBehaviour.print("Less Coins");
				}
		}
		
	}
	/// <summary>
	/// Same three-step purchase as power, but it reads and writes the second character, which is
	/// handling.
	/// </summary>
	public void Check_PurchaseHandling()
	{
		char[] tempCha = PlayerPrefs.GetString(MyGamePrefs.Bike_UpgradePHB[Count_Bike-1]).ToCharArray();
		if(tempCha[1]=='0')
		{
			if((int)BikeUpgradePrices[Count_Bike-1].x<PlayerPrefs.GetInt(MyGamePrefs.Total_Coins))
			{
				tempCha[1]='1';
				PlayerPrefs.SetString(MyGamePrefs.Bike_UpgradePHB[Count_Bike-1],new string(tempCha));
				PlayerPrefs.SetInt(MyGamePrefs.Total_Coins,PlayerPrefs.GetInt(MyGamePrefs.Total_Coins) - (int)BikeUpgradePrices[Count_Bike-1].x);
				MenuManager.myScript.Check_Coins();
				Check_BikeValues();
			}
			else
				{
					MonoBehaviour.print("Less Coins");
				}
		}
		else if(tempCha[1]=='1')
		{
			if((int)BikeUpgradePrices[Count_Bike-1].y<PlayerPrefs.GetInt(MyGamePrefs.Total_Coins))
			{
				tempCha[1]='2';
				PlayerPrefs.SetString(MyGamePrefs.Bike_UpgradePHB[Count_Bike-1],new string(tempCha));
				PlayerPrefs.SetInt(MyGamePrefs.Total_Coins,PlayerPrefs.GetInt(MyGamePrefs.Total_Coins) - (int)BikeUpgradePrices[Count_Bike-1].y);
				MenuManager.myScript.Check_Coins();
				Check_BikeValues();
			}
			else
				{
					MonoBehaviour.print("Less Coins");
				}
		}
		
		else if(tempCha[1]=='2')
		{
			if((int)BikeUpgradePrices[Count_Bike-1].z<PlayerPrefs.GetInt(MyGamePrefs.Total_Coins))
			{
				tempCha[1]='3';
				PlayerPrefs.SetString(MyGamePrefs.Bike_UpgradePHB[Count_Bike-1],new string(tempCha));
				PlayerPrefs.SetInt(MyGamePrefs.Total_Coins,PlayerPrefs.GetInt(MyGamePrefs.Total_Coins) - (int)BikeUpgradePrices[Count_Bike-1].z);
				MenuManager.myScript.Check_Coins();
				Check_BikeValues();
			}
			else
				{
					MonoBehaviour.print("Less Coins");
				}
		}
	}
	/// <summary>
	/// Same three-step purchase as power, but it reads and writes the third character, which is
	/// braking.
	/// </summary>
	public void Check_PurchaseBraking()
	{
		char[] tempCha = PlayerPrefs.GetString(MyGamePrefs.Bike_UpgradePHB[Count_Bike-1]).ToCharArray();
		if(tempCha[2]=='0')
		{
			
			if((int)BikeUpgradePrices[Count_Bike-1].x<PlayerPrefs.GetInt(MyGamePrefs.Total_Coins))
			{
				tempCha[2]='1';
				PlayerPrefs.SetString(MyGamePrefs.Bike_UpgradePHB[Count_Bike-1],new string(tempCha));
				PlayerPrefs.SetInt(MyGamePrefs.Total_Coins,PlayerPrefs.GetInt(MyGamePrefs.Total_Coins) - (int)BikeUpgradePrices[Count_Bike-1].x);
				MenuManager.myScript.Check_Coins();
				Check_BikeValues();
			}
			else
				{
					MonoBehaviour.print("Less Coins");
				}
		}
		else if(tempCha[2]=='1')
		{
			if((int)BikeUpgradePrices[Count_Bike-1].y<PlayerPrefs.GetInt(MyGamePrefs.Total_Coins))
			{
				tempCha[2]='2';
				PlayerPrefs.SetString(MyGamePrefs.Bike_UpgradePHB[Count_Bike-1],new string(tempCha));
				PlayerPrefs.SetInt(MyGamePrefs.Total_Coins,PlayerPrefs.GetInt(MyGamePrefs.Total_Coins) - (int)BikeUpgradePrices[Count_Bike-1].y);
				MenuManager.myScript.Check_Coins();
				Check_BikeValues();
			}
			else
				{
					MonoBehaviour.print("Less Coins");
				}
		}
		
		else if(tempCha[2]=='2')
		{
			if((int)BikeUpgradePrices[Count_Bike-1].z<PlayerPrefs.GetInt(MyGamePrefs.Total_Coins))
			{
				tempCha[2]='3';
				PlayerPrefs.SetString(MyGamePrefs.Bike_UpgradePHB[Count_Bike-1],new string(tempCha));
				PlayerPrefs.SetInt(MyGamePrefs.Total_Coins,PlayerPrefs.GetInt(MyGamePrefs.Total_Coins) - (int)BikeUpgradePrices[Count_Bike-1].z);
				MenuManager.myScript.Check_Coins();
				Check_BikeValues();
			}
			else
				{
					MonoBehaviour.print("Less Coins");
				}
		}
	}

	/// <summary>
	/// Turns the current bike's level string into displayed stats. Each value is the base plus 5
	/// per level, shown against a maximum of base plus 15. Each stat also gets a next-price label
	/// and three bar fills.
	/// </summary>
	public void Check_BikeValues()
	{
		char[] tempCha = PlayerPrefs.GetString(MyGamePrefs.Bike_UpgradePHB[Count_Bike-1]).ToCharArray();
		// Subtracting 48 turns a digit character into its number ('2' is code 50, giving 2).
		// Example: base 40 at level '2' gives 50, shown as "50/55".
		int tempPwer     =  u_PowerValues[Count_Bike-1]    +  (System.Convert.ToInt32(tempCha[0])-48)*5;
		int tempHand     =  u_HandlingValues[Count_Bike-1] +  (System.Convert.ToInt32(tempCha[1])-48)*5;
		int tempBraking  =  u_BrakingValues[Count_Bike-1]  +  (System.Convert.ToInt32(tempCha[2])-48)*5;
		Text_PowerValue.text    = string.Empty + tempPwer    + "/" + (u_PowerValues[Count_Bike-1] + 15);
		Text_HandlingValue.text = string.Empty + tempHand    + "/" + (u_HandlingValues[Count_Bike-1] + 15);
		Text_BrakingValue.text  = string.Empty + tempBraking +  "/" + (u_BrakingValues[Count_Bike-1]+ 15);




		MonoBehaviour.print("Value : " + (System.Convert.ToInt32(tempCha[0])-48)*5);
		if(tempCha[0]=='0')
		{
			Text_PricePHB[0].text = string.Empty + (int)BikeUpgradePrices[Count_Bike-1].x;
			UpgradeFullObjs[0].gameObject.SetActive(false);
			// Bar fill is the value divided by 200. Example: 50 fills 0.25 over 1 second with no
			// delay.
			ValueTo.FillAmountTo(Bar_PowerGreen, ((tempPwer/2f)/100f), 1, 0, iTween.EaseType.easeOutExpo);
			// The red bar targets base+10, +15 and +20 at levels 0, 1 and 2, and base+25 at level
			// 3, so it sits above the green bar. Example: base 40 at level 0 gives 50/200 = 0.25.
			ValueTo.FillAmountTo(Bar_PowerRed,((u_PowerValues[Count_Bike-1]+10)/2f)/100f, 1, 0, iTween.EaseType.easeOutExpo);
		}
		if(tempCha[0]=='1')
		{
			Text_PricePHB[0].text = string.Empty +  (int)BikeUpgradePrices[Count_Bike-1].y;
			UpgradeFullObjs[0].gameObject.SetActive(false);
			ValueTo.FillAmountTo(Bar_PowerGreen, ((tempPwer/2f)/100f), 1, 0, iTween.EaseType.easeOutExpo);
			ValueTo.FillAmountTo(Bar_PowerRed,((u_PowerValues[Count_Bike-1]+15)/2f)/100f, 1, 0, iTween.EaseType.easeOutExpo);
		}
		if(tempCha[0]=='2')
		{
			Text_PricePHB[0].text = string.Empty +  (int)BikeUpgradePrices[Count_Bike-1].z;
			UpgradeFullObjs[0].gameObject.SetActive(false);
			ValueTo.FillAmountTo(Bar_PowerGreen, ((tempPwer/2f)/100f), 1, 0, iTween.EaseType.easeOutExpo);
			ValueTo.FillAmountTo(Bar_PowerRed,((u_PowerValues[Count_Bike-1]+20)/2f)/100f, 1, 0, iTween.EaseType.easeOutExpo);
		}
		// At level 3 there is no further price, the full indicator is shown, and the green and red
		// bars are both set to base+25.
		if(tempCha[0]=='3')
		{
			Text_PricePHB[0].text = string.Empty;
			UpgradeFullObjs[0].gameObject.SetActive(true);
			ValueTo.FillAmountTo(Bar_PowerGreen, ((u_PowerValues[Count_Bike-1]+25)/2f)/100f, 1, 0, iTween.EaseType.easeOutExpo);
			ValueTo.FillAmountTo(Bar_PowerRed,((u_PowerValues[Count_Bike-1]+25)/2f)/100f, 1, 0, iTween.EaseType.easeOutExpo);
		}
		// ***************** Handling upgs
		if(tempCha[1]=='0')
		{
			// The handling blocks repeat the power logic with index 1 of the prices, indicators
			// and level string.
			Text_PricePHB[1].text = string.Empty + (int)BikeUpgradePrices[Count_Bike-1].x;
			UpgradeFullObjs[1].gameObject.SetActive(false);
			ValueTo.FillAmountTo(Bar_HandlingGreen, ((tempHand/2f)/100f), 1, 0, iTween.EaseType.easeOutExpo);
			ValueTo.FillAmountTo(Bar_HandlingRed,((u_HandlingValues[Count_Bike-1]+10)/2f)/100f, 1, 0, iTween.EaseType.easeOutExpo);
		}
		if(tempCha[1]=='1')
		{
			Text_PricePHB[1].text = string.Empty +  (int)BikeUpgradePrices[Count_Bike-1].y;
			UpgradeFullObjs[1].gameObject.SetActive(false);
			ValueTo.FillAmountTo(Bar_HandlingGreen, ((tempHand/2f)/100f), 1, 0, iTween.EaseType.easeOutExpo);
			ValueTo.FillAmountTo(Bar_HandlingRed,((u_HandlingValues[Count_Bike-1]+15)/2f)/100f, 1, 0, iTween.EaseType.easeOutExpo);
		}
		if(tempCha[1]=='2')
		{
			Text_PricePHB[1].text = string.Empty +  (int)BikeUpgradePrices[Count_Bike-1].z;
			UpgradeFullObjs[1].gameObject.SetActive(false);
			ValueTo.FillAmountTo(Bar_HandlingGreen, ((tempHand/2f)/100f), 1, 0, iTween.EaseType.easeOutExpo);
			ValueTo.FillAmountTo(Bar_HandlingRed,((u_HandlingValues[Count_Bike-1]+20)/2f)/100f, 1, 0, iTween.EaseType.easeOutExpo);
		}
		if(tempCha[1]=='3')
		{
			Text_PricePHB[1].text = string.Empty;
			UpgradeFullObjs[1].gameObject.SetActive(true);
			ValueTo.FillAmountTo(Bar_HandlingGreen, ((u_HandlingValues[Count_Bike-1]+25)/2f)/100f, 1, 0, iTween.EaseType.easeOutExpo);
			ValueTo.FillAmountTo(Bar_HandlingRed,((u_HandlingValues[Count_Bike-1]+25)/2f)/100f, 1, 0, iTween.EaseType.easeOutExpo);
		}
			// ************ Braking upgs
		if(tempCha[2]=='0')
		{
			// The braking blocks repeat the power logic with index 2.
			Text_PricePHB[2].text = string.Empty + (int)BikeUpgradePrices[Count_Bike-1].x;
			UpgradeFullObjs[2].gameObject.SetActive(false);
			ValueTo.FillAmountTo(Bar_BrakingGreen, ((tempBraking/2f)/100f), 1, 0, iTween.EaseType.easeOutExpo);
			ValueTo.FillAmountTo(Bar_BrakingRed,((u_BrakingValues[Count_Bike-1]+10)/2f)/100f, 1, 0, iTween.EaseType.easeOutExpo);
		}
		if(tempCha[2]=='1')
		{
			Text_PricePHB[2].text = string.Empty +  (int)BikeUpgradePrices[Count_Bike-1].y;
			UpgradeFullObjs[2].gameObject.SetActive(false);
			ValueTo.FillAmountTo(Bar_BrakingGreen, ((tempBraking/2f)/100f), 1, 0, iTween.EaseType.easeOutExpo);
			ValueTo.FillAmountTo(Bar_BrakingRed,((u_BrakingValues[Count_Bike-1]+15)/2f)/100f, 1, 0, iTween.EaseType.easeOutExpo);


		}
		if(tempCha[2]=='2')
		{

			Text_PricePHB[2].text = string.Empty +  (int)BikeUpgradePrices[Count_Bike-1].z;
			UpgradeFullObjs[2].gameObject.SetActive(false);
			ValueTo.FillAmountTo(Bar_BrakingGreen, ((tempBraking/2f)/100f), 1, 0, iTween.EaseType.easeOutExpo);
			ValueTo.FillAmountTo(Bar_BrakingRed,((u_BrakingValues[Count_Bike-1]+20)/2f)/100f, 1, 0, iTween.EaseType.easeOutExpo);
		}
		if(tempCha[2]=='3')
		{
			Text_PricePHB[2].text = string.Empty;
			UpgradeFullObjs[2].gameObject.SetActive(true);
			ValueTo.FillAmountTo(Bar_BrakingGreen, ((u_BrakingValues[Count_Bike-1]+25)/2f)/100f, 1, 0, iTween.EaseType.easeOutExpo);
			ValueTo.FillAmountTo(Bar_BrakingRed,((u_BrakingValues[Count_Bike-1]+25)/2f)/100f, 1, 0, iTween.EaseType.easeOutExpo);

		}

			// White bars always target base+25 whatever the level. Example: base 40 gives 65/200 =
			// 0.325.
			ValueTo.FillAmountTo(Bar_PowerWhite, ((u_PowerValues[Count_Bike-1]+25)/2f)/100f, 1, 0, iTween.EaseType.easeOutExpo);
			ValueTo.FillAmountTo(Bar_HandlingWhite, ((u_HandlingValues[Count_Bike-1]+25)/2f)/100f, 1, 0, iTween.EaseType.easeOutExpo);
			ValueTo.FillAmountTo(Bar_BrakingWhite, ((u_BrakingValues[Count_Bike-1]+25)/2f)/100f, 1, 0, iTween.EaseType.easeOutExpo);
	}


	/// <summary>
	/// Shows or hides the lock for Count_Bike using its unlock flag. An owned bike has the lock
	/// scaled to zero, Next moved in to x 384 and Buy moved out to 1500. A locked bike gets the
	/// reverse.
	/// </summary>
	public void CheckLocks()
	{
		char[] bikeChars = PlayerPrefs.GetString(MyGamePrefs.Unlkd_Bikes).ToCharArray();
		if(bikeChars[Count_Bike-1]=='1')
		{
			iTween.ScaleTo(BikeLock.gameObject,iTween.Hash(
			"x",0,"y",0, "time", 0.25f,"delay", 0.0 , "easetype", iTween.EaseType.easeOutElastic));
			iTween.MoveTo(Btn_Next.gameObject,iTween.Hash(
                                "x",384, "time", 1,"islocal", true,"delay",0 , "easetype", iTween.EaseType.easeOutExpo));
			iTween.MoveTo(Btn_Buy.gameObject,iTween.Hash(
								"x",1500, "time", 1,"islocal", true,"delay",0 , "easetype", iTween.EaseType.easeOutExpo));
		}
		else
		{
			iTween.ScaleTo(BikeLock.gameObject,iTween.Hash(
			"x",1,"y",1, "time", 0.5f,"delay", 0.0 , "easetype", iTween.EaseType.easeOutElastic));

					iTween.MoveTo(Btn_Next.gameObject,iTween.Hash(
					"x",1500, "time", 1,"islocal", true,"delay",0 , "easetype", iTween.EaseType.easeOutExpo));
			iTween.MoveTo(Btn_Buy.gameObject,iTween.Hash(
					"x",384, "time", 1,"islocal", true,"delay",0 , "easetype", iTween.EaseType.easeOutExpo));
		}
	}




	public void PurchaseCheck_Power(int UpgradeBikeNo)
	{
	}



	/// <summary>
	/// Steps to the next bike only while Count_Bike is below the number of bike models, so it stops
	/// at the last one.
	/// </summary>
	public void BtnAct_NextBike()
	{
		if(Count_Bike < Bikes.Length)
		{
			Count_Bike +=1;
			Check_Bike(Count_Bike);
		}
	}
	/// <summary>
	/// Steps back only while above 1, so the index never drops below the first bike.
	/// </summary>
	public void BtnAct_BackBike()
	{
		if(Count_Bike > 1)
		{
			Count_Bike -=1;
			Check_Bike(Count_Bike);
		}
	}

	/// <summary>
	/// Scales the bike upgrade panel in and scales the colour and glove panels to zero. Btn_Screen
	/// is scaled in by each of the three Call_ methods.
	/// </summary>
	public void Call_BikeUpgrades  () 
	{
		iTween.ScaleTo(Panel_BikeUpgrades.gameObject,iTween.Hash(
		"x",1,"y", 1, "time", 1,"delay", 0.1 , "easetype", iTween.EaseType.easeOutExpo));
		iTween.ScaleTo(Panle_ColorPalet.gameObject,iTween.Hash(
		"x",0,"y", 0, "time", 0.5,"delay", 0.1 , "easetype", iTween.EaseType.easeOutExpo));
		iTween.ScaleTo(Panel_Gloves.gameObject,iTween.Hash(
		"x",0,"y", 0, "time", 0.5,"delay", 0.1 , "easetype", iTween.EaseType.easeOutExpo));

		iTween.ScaleTo(Btn_Screen.gameObject,iTween.Hash(
		"x",1,"y", 1, "time", 1,"delay", 0.1 , "easetype", iTween.EaseType.easeOutExpo));
	}
	/// <summary>
	/// Shows the colour panel and hides the upgrade and glove panels, using the same tween pattern.
	/// </summary>
	public void Call_ColorPalet  () 
	{
		iTween.ScaleTo(Panel_BikeUpgrades.gameObject,iTween.Hash(
		"x",0,"y", 0, "time", 0.5,"delay", 0.0 , "easetype", iTween.EaseType.easeOutExpo));
		iTween.ScaleTo(Panle_ColorPalet.gameObject,iTween.Hash(
		"x",1,"y", 1, "time", 1,"delay", 0.1 , "easetype", iTween.EaseType.easeOutExpo));
		iTween.ScaleTo(Panel_Gloves.gameObject,iTween.Hash(
		"x",0,"y", 0, "time", 0.5,"delay", 0.1 , "easetype", iTween.EaseType.easeOutExpo));

		iTween.ScaleTo(Btn_Screen.gameObject,iTween.Hash(
		"x",1,"y", 1, "time", 1,"delay", 0.1 , "easetype", iTween.EaseType.easeOutExpo));
	}
	/// <summary>
	/// Shows the glove panel and hides the other two panels.
	/// </summary>
	public void Call_Gloves  () 
	{
		iTween.ScaleTo(Panel_BikeUpgrades.gameObject,iTween.Hash(
		"x",0,"y", 0, "time", 0.5,"delay", 0.0 , "easetype", iTween.EaseType.easeOutExpo));
		iTween.ScaleTo(Panle_ColorPalet.gameObject,iTween.Hash(
		"x",0,"y", 0, "time", 0.5,"delay", 0.0 , "easetype", iTween.EaseType.easeOutExpo));
		iTween.ScaleTo(Panel_Gloves.gameObject,iTween.Hash(
		"x",1,"y", 1, "time", 1,"delay", 0.1 , "easetype", iTween.EaseType.easeOutExpo));

		iTween.ScaleTo(Btn_Screen.gameObject,iTween.Hash(
		"x",1,"y", 1, "time", 1,"delay", 0.1 , "easetype", iTween.EaseType.easeOutExpo));
	}
	/// <summary>
	/// Scales all three panels and Btn_Screen to zero over half a second with no delay.
	/// </summary>
	public void Upgrades_Out  () 
	{
		iTween.ScaleTo(Panel_BikeUpgrades.gameObject,iTween.Hash(
		"x",0,"y", 0, "time", 0.5,"delay", 0.0 , "easetype", iTween.EaseType.easeOutExpo));
		iTween.ScaleTo(Panle_ColorPalet.gameObject,iTween.Hash(
		"x",0,"y", 0, "time", 0.5,"delay", 0.0 , "easetype", iTween.EaseType.easeOutExpo));
		iTween.ScaleTo(Panel_Gloves.gameObject,iTween.Hash(
		"x",0,"y", 0, "time", 0.5,"delay", 0.0 , "easetype", iTween.EaseType.easeOutExpo));

		iTween.ScaleTo(Btn_Screen.gameObject,iTween.Hash(
		"x",0,"y", 0, "time", 0.5,"delay", 0.0 , "easetype", iTween.EaseType.easeOutExpo));
	}
	
	/// <summary>
	/// Copies the name and icon of Count_Bike onto the mode screen, so it matches whichever bike
	/// was last viewed.
	/// </summary>
	public void Set_BikeDetails()
	{
		Text_ModeBikeName.text = string.Empty + ms_BikeNames[Count_Bike-1];
		im_BikeIcon.sprite = BikeIcons[Count_Bike-1];
	}
}
