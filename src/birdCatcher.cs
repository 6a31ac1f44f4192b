/*
 * Purchasable catcher that repeatedly finds a staying money bird, moves to its height and pulls in
 * every staying money bird at that height. It banks each bird's money up to a capacity set by
 * level. Money is held as an int until GetMoney moves it into Cargo and empties the store. Level 0
 * keeps the catcher, body and panel hidden; Init restores saved level and money and starts the
 * loop, and LevelUp does the same on the first purchase.
 */
using UnityEngine;
using System.Collections;

public class birdCatcher : Singleton<birdCatcher>
{
    public Animator ani;
    [HideInInspector]
    public int money;

    [HideInInspector]
    public int level;

    public GameObject panel;
    public GameObject body;
    /// <summary>
    /// Replaced from level by getmaxCapacity in Init and LevelUp.
    /// </summary>
    public int maxCapacity = 500000;



    public void Init(int level, int money, float yPos)
    {
        if(level == 0)
        {
            gameObject.SetActive(false);
            body.SetActive(false);
            panel.SetActive(false);
            return;
        }

        panel.SetActive(true);
        gameObject.SetActive(true);
        body.SetActive(true);

        this.level = level;
        maxCapacity = getmaxCapacity();
        this.money = money;
        transform.position = new Vector3(transform.position.x, yPos, transform.position.z);

        StartCoroutine("catchBirdLoop");
        // Restored money that exactly fills the store shows the full animation at once.
        if(money == maxCapacity)
        {
            ani.SetBool("full", true);
        }
    }

    public void GetMoney()
    {
        Singleton<Cargo>.Instance.increaseMoney((ulong)money);
        money = 0;
        ani.SetBool("full", false);


    }

    int getmaxCapacity()
    {
        // 500000 for level 1 plus 1000000 for each further level, e.g. level 3 holds 2500000.
        return (500000 + (level-1) * 1000000);


    }

    public void LevelUp()
    {
        level++;
        maxCapacity = getmaxCapacity();
        // A larger capacity means the store is no longer full.
        ani.SetBool("full", false);

        if (level == 1)
        {
            panel.SetActive(true);
            gameObject.SetActive(true);
            body.SetActive(true);
            StartCoroutine("catchBirdLoop");
        }

        Singleton<FileManager>.Instance.Save();

    }




    public void increaseMoney(int amount)
    {
        if(money == maxCapacity)
        {
            return;
        }
        // Only the room left is added, and negative amounts become 0: with capacity 500000, money
        // 499000 and amount 5000, 1000 is added and the store becomes full.
        int added = Mathf.Clamp(amount,0, maxCapacity - money);

        money += added;
        Singleton<popupTextMaker>.Instance.popupText1(transform.position, added +string.Empty, Color.green);
        if (money == maxCapacity)
        {
            ani.SetBool("full", true);
            money = maxCapacity;
        }
    }

    IEnumerator catchBirdLoop()
    {
        yield return new WaitForSeconds(1f);
        while (true)
        {
            // While the store is full, the loop only polls each second until GetMoney frees space.
            while (maxCapacity == money)
            {
                yield return new WaitForSeconds(1f);
            }

            // A successful catch is followed by a 7-second pause, a miss by a 1-second retry.
            if (catchBird())
            {
                yield return new WaitForSeconds(7f);
            }
            else
            {
                yield return new WaitForSeconds(1f);
            }

        }
    }


	
	bool catchBird()
    {
        // Asks birdManager for a nearby money-carrying bird in the stay state.
        bird bird = Singleton<birdManager>.Instance.getNearBird_moneyStayOnly(transform.position, 30);
        if (bird != null)
        {
            // 이동
            Hashtable hash = new Hashtable();

            // Moves only vertically to the bird's y over one second; x and z stay put.
            hash.Add("position", new Vector3(transform.position.x, bird.transform.position.y, transform.position.z));
            hash.Add("time", 1);
            ani.SetTrigger("birdCatch");
            iTween.MoveTo(gameObject, hash);


            // All staying money birds at that height are taken together. If the list is empty, the
            // method reports no catch even though the move has already started.
            System.Collections.Generic.List<bird> birds = Singleton<birdManager>.Instance.getBirdOnHeight__moneyStayOnly(bird.height);
            if(birds.Count == 0)
            {
                return false;
            }

            foreach (bird b in birds)
            {
                // ufo acts only on staying birds, and each arrival calls increaseMoney.
                b.ufo();
            }


            return true;

        }
        else
        {
            return false;
        }	
	}


    void OnClick()
    {
        panel.GetComponent<birdcatcher_panel>().open();
    }


}
