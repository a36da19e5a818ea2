/*
 * Picks two different random door entries each time the choice scene loads, shows them on the left
 * and right buttons, records the one the player clicks, and starts that door's Dialogue System
 * conversation when the room scene loads. The shared state lives in myScriptableObject:
 * visitedList holds the indexes already chosen, i counts them and is also the next write position,
 * and doorList, imageList and roomList all share those indexes. OnLevelWasLoaded drives the flow
 * by build index: 1 resets the run and its Lua variables, 2 draws the doors, 4 starts the
 * conversation and 3 clears the visited list. Update turns clicks on tagged colliders into Count1
 * or Count2 plus a door flag, which the level 4 load then reads.
 */
using UnityEngine;
using UnityEngine.UI;
using PixelCrushers.DialogueSystem;


public class UseMyScriptableObject : MonoBehaviour
{
    public MyScriptableObjectClass myScriptableObject;

    /// <summary>
    /// Index drawn for the left door on the last level 2 load; Count1 records it and the level 4
    /// branch uses it.
    /// </summary>
    private int num;
    /// <summary>
    /// Index for the right door, drawn so it differs from num.
    /// </summary>
    private int num2;

    /// <summary>
    /// Draw range for UniqueRandom. Random.Range with ints excludes max, so 0 and 8 give values 0
    /// through 7.
    /// </summary>
    private int min;
    private int max;

    /// <summary>
    /// Set by a click in Update and cleared on each level 2 load. If both are true by level 4, both
    /// conversations are started in turn.
    /// </summary>
    private bool door1;
    private bool door2;

    /// <summary>
    /// Entry from roomList that is passed to DialogueManager.StartConversation as the conversation
    /// title.
    /// </summary>
    public string choice;


    public void Start()
    {
		min = 0;
		max = 8;
        myScriptableObject.i = 0;
        // Fills the first 30 slots with 51, a value no draw can return because the highest range
        // ends at 29 exclusive, so empty slots never block a number; visitedList must hold at
        // least 30 entries.
        for (int i = 0; i < 30; i++)
        {
            myScriptableObject.visitedList[i] = 51;
        }
		Debug.Log ("TIER 0; COUNT 0; MIN 0, MAX 0");
	}

	public void Count1()
	{
        // Stores the left door's index at slot i, then advances i, so i is both the count of
        // chosen rooms and the next free slot; the tier checks in OnLevelWasLoaded read this
        // count.
        myScriptableObject.visitedList[myScriptableObject.i] = num;
        myScriptableObject.i = myScriptableObject.i + 1;
        Debug.Log("Count +1");
    }

    public void Count2()
    {
        myScriptableObject.visitedList[myScriptableObject.i] = num2;
        myScriptableObject.i = myScriptableObject.i + 1;
        Debug.Log("Count +1");
    }

    /// <summary>
    /// Draws from [min1, max1) and draws again while the value matches any of the first 29 visited
    /// slots. Each new draw is a recursive call that uses the min and max fields, not the
    /// arguments, so the fields must already hold the intended range.
    /// </summary>
    public int UniqueRandom(int min1, int max1)
	{
        int x;
        x = Random.Range(min1, max1);
        for (int j = 0; j < 29; j++)
        {
            while (myScriptableObject.visitedList[j] == x)
            {
                x = UniqueRandom(min, max);
            }
        }    
        return x;
	}

    /// <summary>
    /// Same draw as UniqueRandom, but it also rejects num, so the right door never repeats the
    /// left; num must be set first, as the level 2 branch does.
    /// </summary>
    public int UniqueRandom2(int min2, int max2)
	{
        int x;
        x = Random.Range(min2, max2);
        for (int j = 0; j < 29; j++)
        {
            while (myScriptableObject.visitedList[j] == x || x == num)
            {
                x = UniqueRandom2(min, max);
            }
        }
        return x;
    }

    /// <summary>
    /// Unity calls this after each scene load with the scene's build index. The branches run in
    /// this order, so the tier checks see i after any level 1 reset.
    /// </summary>
    public void OnLevelWasLoaded(int level)
    {
		// Reset the story variables for a new run
		if (level == 1) {
			// A new run returns to tier 0 (0 through 7) and a zero count. The visitedList slots
			// are not refilled here.
			min = 0;
			max = 8;
            myScriptableObject.i = 0;

            // Lua variables that the conversations read. Every flag is set to false except Life
            // and Nothing_Master, and the two counters are set to 0.
            DialogueLua.SetVariable("Death", false);
            DialogueLua.SetVariable("Life", true);

            DialogueLua.SetVariable("Strong", false);
            DialogueLua.SetVariable("Perceptive", false);
            DialogueLua.SetVariable("Strong Will", false);
            DialogueLua.SetVariable("Old Words", false);
            DialogueLua.SetVariable("Luck", false);
            DialogueLua.SetVariable("Mighty", false);
            DialogueLua.SetVariable("Faerie-kin", false);
            DialogueLua.SetVariable("Demon-kin", false);
            DialogueLua.SetVariable("Tough", false);
            DialogueLua.SetVariable("Old Gods", false);
            DialogueLua.SetVariable("Forgotten Gods", false);
            DialogueLua.SetVariable("Tormuun", false);

            DialogueLua.SetVariable("Bronze Band", false);
            DialogueLua.SetVariable("Lucky Coin", false);
            DialogueLua.SetVariable("Heavy", false);
            DialogueLua.SetVariable("Table", false);
            DialogueLua.SetVariable("Statue", false);
            DialogueLua.SetVariable("Tusk", false);

            DialogueLua.SetVariable("Ol'rath's favour", false);
            DialogueLua.SetVariable("Ol'rath's mark", false);
            DialogueLua.SetVariable("One eye", false);

            DialogueLua.SetVariable("Sword", false);
            DialogueLua.SetVariable("Gem", false);
            DialogueLua.SetVariable("Cursed Sword", false);
            DialogueLua.SetVariable("Lightning Key", false);
            DialogueLua.SetVariable("Infected", false);
            DialogueLua.SetVariable("Breathing ring", false);

            DialogueLua.SetVariable("Past", false);
            DialogueLua.SetVariable("Starry Ring", false);
            DialogueLua.SetVariable("Future", false);
            DialogueLua.SetVariable("Cracked Ring", false);
            DialogueLua.SetVariable("Faerie_Help", false);
            DialogueLua.SetVariable("Wealth", false);
            DialogueLua.SetVariable("Dark Cloak", false);
            DialogueLua.SetVariable("Gauntlet", false);
            DialogueLua.SetVariable("Quincunx", false);
            DialogueLua.SetVariable("Sopp", false);

            DialogueLua.SetVariable("Golem Recipe", false);
            DialogueLua.SetVariable("Glass eye", false);
            DialogueLua.SetVariable("Brilliant Ring", false);

            DialogueLua.SetVariable("Promise", false);
            DialogueLua.SetVariable("Neslim", false);
            DialogueLua.SetVariable("Killed", false);

            DialogueLua.SetVariable("Gauntlet Uses", 0);
            DialogueLua.SetVariable("Emblem", false);
            DialogueLua.SetVariable("Prim's mark", false);
            DialogueLua.SetVariable("EndGame", false);

            DialogueLua.SetVariable("Jade Head", false);
            DialogueLua.SetVariable("Minotaur Head", false);
            DialogueLua.SetVariable("Legendary", false);
            DialogueLua.SetVariable("Onaxa", false);
            DialogueLua.SetVariable("Bloodstone", false);
            DialogueLua.SetVariable("Weak_Energystone", false);
            DialogueLua.SetVariable("Small Head", false);
            DialogueLua.SetVariable("Golem1", false);
            DialogueLua.SetVariable("Ein_Free", false);

            DialogueLua.SetVariable("Coronation", false);
            DialogueLua.SetVariable("Battlefield", false);
            DialogueLua.SetVariable("Wedding", false);
            DialogueLua.SetVariable("Golden", false);
            DialogueLua.SetVariable("Black", false);
            DialogueLua.SetVariable("Strange", false);
            DialogueLua.SetVariable("Maimed", false);
            DialogueLua.SetVariable("Black Knight", false);
            DialogueLua.SetVariable("Strange Knight", false);
            DialogueLua.SetVariable("Wise", false);
            DialogueLua.SetVariable("Beautiful", false);

            DialogueLua.SetVariable("Strange ring", false);
            DialogueLua.SetVariable("Last Chance", false);
            DialogueLua.SetVariable("Grand Hall Count", 0); 

            DialogueLua.SetVariable("Shattered Glass", false);
            DialogueLua.SetVariable("Vetzul", false);
            DialogueLua.SetVariable("Eluvial", false);
            DialogueLua.SetVariable("Lodestone", false);
            DialogueLua.SetVariable("Tolrk El", false);
            DialogueLua.SetVariable("Immortality", false);
            DialogueLua.SetVariable("Effigy", false);
            DialogueLua.SetVariable("Bauble", false);
            DialogueLua.SetVariable("Lost", false);
            DialogueLua.SetVariable("Shield", false);
            DialogueLua.SetVariable("Armour", false);
            DialogueLua.SetVariable("Jewelled sword", false);
            DialogueLua.SetVariable("Bronze cup", false);
            DialogueLua.SetVariable("Golem2", false);
            DialogueLua.SetVariable("Home", false);

            DialogueLua.SetVariable("Health", false);
            DialogueLua.SetVariable("Family", false);
            DialogueLua.SetVariable("Nothing_Master", true);
            DialogueLua.SetVariable("Dream", false);
            DialogueLua.SetVariable("Treasure_End", false);
            DialogueLua.SetVariable("Herald", false);
            DialogueLua.SetVariable("Not_Herald", false);
            DialogueLua.SetVariable("Labyrinth_of_Loci", false);
            DialogueLua.SetVariable("Scroll", false);
            DialogueLua.SetVariable("Memory_Loss", false);
            DialogueLua.SetVariable("Minotaur_Statues", false);
            DialogueLua.SetVariable("Mimic_Pearl", false);
		}

		// Changing the range of numbers used for random based on item count
		if (myScriptableObject.i == 3) {
			min = 9;
			max = 16;
			Debug.Log ("TIER 1; COUNT 3; Min 9, Max 16");
		}

		if (myScriptableObject.i == 6) {
			min = 17;
			max = 23;
			Debug.Log ("TIER 2; COUNT 6; Min 17, Max 23");
		}

        if (myScriptableObject.i == 8)
        {
            min = 24;
            max = 29;
            Debug.Log("TIER 3; COUNT 8; Min 24, Max 29");
        }


        // THIS IS THE CODE THAT RUNS WHEN THE CHOICE SCREEN LOADS (LEVEL 2)
        if (level == 2) {
			// Clears the previous pick so that only a click on this screen decides which door
			// level 4 opens.
			door1 = false;
			door2 = false;

			// The left door is drawn first because UniqueRandom2 excludes num. Each index selects
			// both the text from doorList and the sprite from imageList, and the UI objects are
			// found by name.
			num = UniqueRandom (min, max);
			GameObject.Find ("Text_Left").GetComponent<Text> ().text = myScriptableObject.doorList [num];
			GameObject.Find ("Button_Left").GetComponent<Image> ().sprite = myScriptableObject.imageList [num];
			Debug.Log ("UniqueRandom ONE");

			num2 = UniqueRandom2 (min, max);
			GameObject.Find ("Text_Right").GetComponent<Text> ().text = myScriptableObject.doorList [num2];
			GameObject.Find ("Button_Right").GetComponent<Image> ().sprite = myScriptableObject.imageList [num2];
			Debug.Log ("UniqueRandom TWO");
		}

        // Start the conversation of the chosen door
        if (level == 4)
        {
            if (door1)
            {
                // Shows the chosen door's image and starts the conversation named by the roomList
                // entry at the same index.
                GameObject.Find("Door_Image").GetComponent<Image>().sprite = myScriptableObject.imageList[num];
                Debug.Log("DOOR ONE");
                choice = myScriptableObject.roomList[num];
                Debug.Log(num);
                DialogueManager.StartConversation(choice);
                Debug.Log(choice);
            }
            if (door2)
            {
                GameObject.Find("Door_Image").GetComponent<Image>().sprite = myScriptableObject.imageList[num2];
                Debug.Log("DOOR TWO");
                choice = myScriptableObject.roomList[num2];
                Debug.Log(num2);
                DialogueManager.StartConversation(choice);
                Debug.Log(choice);
            }

        }

        // Clear the Visited list
        if (level == 3)
        {
            // Resets the count and refills only the slots below the current max with 51. Later
            // slots keep whatever values they already had.
            myScriptableObject.i = 0;

            for (int i = 0; i < max; i++)
            {
                myScriptableObject.visitedList[i] = 51;
            }
        }
	}

	void Update () {
        if (Input.GetMouseButtonDown(0))
        {
            // Casts a ray from the main camera through the click point. Only 3D colliders tagged
            // Button_Left or Button_Right count; each records its door and sets its flag.
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;

            if (Physics.Raycast(ray, out hit))
            {
                if (hit.collider.tag == "Button_Left")
                {
                    Count1();
                    door1 = true;
                }

                if (hit.collider.tag == "Button_Right")
                {
                    Count2();
                    door2 = true;
                }
            }
        }
	}
}
