/*
 * Keeps the state of every shop item in a Hashtable keyed by id strings such as "cargo3" or
 * "tree4". A missing key reads as LOCK, and the other states are UNLOCK, OWN and USE. Money moves
 * an item from LOCK to UNLOCK, and minerals move it from UNLOCK to OWN. The use methods move the
 * one USE marker within a category by demoting the current holder to OWN. Tree levels are bought
 * with money below level 9, and trees with vibranium from level 9. Every method that changes the
 * table ends by calling each registered OnStateChange callback, so listeners must register before
 * init to see the loaded state.
 */
using UnityEngine;
using System.Collections;

namespace ItemShop
{
	public class Shop : Singleton<Shop> {
		/// <summary>
		/// Values are ITEMSTATE values boxed as objects, and every reader casts them back to
		/// ITEMSTATE.
		/// </summary>
		public Hashtable itemStates = new Hashtable ();	//각 아이템의 상태..
	
		public delegate void OnStateChange();
		/// <summary>
		/// Holds OnStateChange delegates in registration order; nothing removes them, and a
		/// callback added twice runs twice.
		/// </summary>
		protected ArrayList callbacklist = new ArrayList();
		
		public void init(Hashtable iteamstates)
		{	//아이템의 상태정보를 불러옴
			if(itemStates != null)
			{
				itemStates = iteamstates;
			}
			if(itemStates == null)
			{
				itemStates = new Hashtable ();
			}
			// Each of the four starter items is set to USE only when its key is absent, so a
			// loaded state for it is kept.
			if(!itemStates.Contains("cargo1"))
			{
				itemStates["cargo1"] = ITEMSTATE.USE;
			}
			if(!itemStates.Contains("suit1"))
			{
				itemStates["suit1"] = ITEMSTATE.USE;
			}
			if(!itemStates.Contains("pump1"))
			{
				itemStates["pump1"] = ITEMSTATE.USE;
			}
			if(!itemStates.Contains("nozzle1"))
			{
				itemStates["nozzle1"] = ITEMSTATE.USE;
			}
			// Rebuilds tree states from the Tree level and overwrites loaded values: at level 4,
			// tree1 to tree3 become OWN and tree4 becomes USE.
			if(Tree.Instance.CurLevel < 9)
			{
				for(int i = 1;i<Tree.Instance.CurLevel;i++)
				{
					if(itemStates.ContainsKey("tree"+i))
						itemStates["tree"+i] = ITEMSTATE.OWN;
					else
						itemStates.Add("tree"+i,ITEMSTATE.OWN);
				}
				if(itemStates.ContainsKey("tree"+Tree.Instance.CurLevel))
					itemStates["tree"+Tree.Instance.CurLevel] = ITEMSTATE.USE;
				else
					itemStates.Add("tree"+Tree.Instance.CurLevel,ITEMSTATE.USE);
			}else
			{
				// From level 9, tree entries are left as loaded, and tree9 is added as USE only if
				// it has no entry yet.
				if(!itemStates.Contains("tree9"))
				{
					if(itemStates.ContainsKey("tree9"))
						itemStates["tree9"] = ITEMSTATE.USE;
					else
						itemStates.Add("tree9",ITEMSTATE.USE);
				}
			}
			// Marks every lower cargo as OWN when a higher one is in USE; with cargo6 in USE,
			// cargo1 to cargo5 become OWN. The checks for cargo7, cargo6 and cargo5 run
			// independently of this if/else, and nothing is filled in below cargo5.
			if(getItemState("cargo9") == ITEMSTATE.USE)
			{
				for(int i = 1;i<9;i++)
				{
					if(itemStates.ContainsKey("cargo"+i))
						itemStates["cargo"+i] = ITEMSTATE.OWN;
					else
						itemStates.Add("cargo"+i,ITEMSTATE.OWN);
				}
			}else if(getItemState("cargo8") == ITEMSTATE.USE)
			{
				for(int i = 1;i<8;i++)
				{
					if(itemStates.ContainsKey("cargo"+i))
						itemStates["cargo"+i] = ITEMSTATE.OWN;
					else
						itemStates.Add("cargo"+i,ITEMSTATE.OWN);
				}
			}
			if(getItemState("cargo7") == ITEMSTATE.USE)
			{
				for(int i = 1;i<7;i++)
				{
					if(itemStates.ContainsKey("cargo"+i))
						itemStates["cargo"+i] = ITEMSTATE.OWN;
					else
						itemStates.Add("cargo"+i,ITEMSTATE.OWN);
				}
			}
			if(getItemState("cargo6") == ITEMSTATE.USE)
			{
				for(int i = 1;i<6;i++)
				{
					if(itemStates.ContainsKey("cargo"+i))
						itemStates["cargo"+i] = ITEMSTATE.OWN;
					else
						itemStates.Add("cargo"+i,ITEMSTATE.OWN);
				}
			}
			if(getItemState("cargo5") == ITEMSTATE.USE)
			{
				for(int i = 1;i<5;i++)
				{
					if(itemStates.ContainsKey("cargo"+i))
						itemStates["cargo"+i] = ITEMSTATE.OWN;
					else
						itemStates.Add("cargo"+i,ITEMSTATE.OWN);
				}
			}
				
			// Listeners are told only once the whole table is settled.
			foreach(OnStateChange callback in callbacklist)
			{
				callback();
			}
		}

		void Update () {
		
		}

		/// <summary>
		/// Returns false at level 9 or above, or when money is short; otherwise it pays for the
		/// next level and moves USE to that tree.
		/// </summary>
		public bool TreeLevelUp()
		{	//나무를 돈으로 업글
			if(Tree.Instance.CurLevel >= 9)
				return false;
			int curLevel = Tree.Instance.CurLevel;

			int addlevel = curLevel+1;
			Hashtable table_tree = DataBase.Instance.getRecord("tree");
			// The record value is turned into text and parsed, so a missing or non-numeric cost
			// makes ulong.Parse throw before any money is touched; at level 3 the key read is
			// "cost4".
			ulong require = ulong.Parse(string.Empty + table_tree["cost"+addlevel]);
		
			if(!Cargo.Instance.checkMoneyEnough(require))
				return false;
			// levelUp does not touch the table, so getCurUseTree below still finds the old tree
			// and demotes it to OWN before, for level 3, tree4 becomes USE.
			Tree.Instance.levelUp();
			Cargo.Instance.decreaseMoney(require);
			if(itemStates.ContainsKey(getCurUseTree()))
				itemStates[getCurUseTree()] =ITEMSTATE.OWN;
			else
				itemStates.Add(getCurUseTree(),ITEMSTATE.OWN);
			if(itemStates.ContainsKey("tree"+addlevel))
				itemStates["tree"+addlevel] =ITEMSTATE.USE;
			else
				itemStates.Add("tree"+addlevel,ITEMSTATE.USE);
				
			foreach(OnStateChange callback in callbacklist)
			{
				callback();
			}
			return true;
		}

		public bool unlock(string id)
		{	//아이템 해금. 돈이 있으면 한번 플래그가 꽂히면 소비가 되버림
			// Ids with no entry count as LOCK, so an id never seen before still reaches the cost
			// lookup.
			if(getItemState(id) != ITEMSTATE.LOCK)
				return false;	//잠긴상태가 아니면 구입 못함
				
			Hashtable table_items = DataBase.Instance.getRecord(id);
			// The price comes from the item's own record under "unlockCost".
			ulong require = ulong.Parse(string.Empty + table_items["unlockCost"]);
			
			if(!Cargo.Instance.checkMoneyEnough(require))
				return false;
			if(itemStates.ContainsKey(id))
				itemStates[id] =ITEMSTATE.UNLOCK;
			else
				itemStates.Add(id,ITEMSTATE.UNLOCK);
			Cargo.Instance.decreaseMoney(require);
			// Persists the new UNLOCK state right after the money is taken.
			FileManager.Instance.Save();
			foreach(OnStateChange callback in callbacklist)
			{
				callback();
			}
			return true;
		}
		public bool buy(string id)
		{	//아이템 구매, 아이템 재료가 있으면 구입. 아이템상태가 소유로 바뀜
			// Only UNLOCK items can be bought; the same record supplies the minerals that are
			// checked and is passed to UnLoad to remove them.
			if(getItemState(id) != ITEMSTATE.UNLOCK)
				return false;
			Hashtable table_items = DataBase.Instance.getRecord(id);
			
			if(!Cargo.Instance.checkMineralEnough(table_items))
				return false;

			Cargo.Instance.UnLoad(table_items);
				
			//통과
			if(itemStates.ContainsKey(id))
				itemStates[id] =ITEMSTATE.OWN;
			else
				itemStates.Add(id,ITEMSTATE.OWN);
			// Suits, nozzles and pumps are equipped at once, which fires the callbacks an extra
			// time before the save; cargo is left for useCargo.
			if(id.Contains("suit"))
				useSuit(id);
			if(id.Contains("nozzle"))
				useNozzle(id);
			if(id.Contains("pump"))
				usePump(id);
			FileManager.Instance.Save();
			foreach(OnStateChange callback in callbacklist)
			{
				callback();
			}
			return true;
		}

		public bool buyTree(string id)
		{	//나무 구매, 비브라늄으로 구매
			// Trees are sold only from level 9, priced by "unlockCost" in vibranium.
			if(Tree.Instance.CurLevel < 9)
				return false;
			Hashtable table_items = DataBase.Instance.getRecord(id);
			ulong require = ulong.Parse(string.Empty + table_items["unlockCost"]);
			
			if(!Cargo.Instance.checkVibraniumEnough(require))
				return false;
			if(itemStates.ContainsKey(id))
				itemStates[id] =ITEMSTATE.OWN;
			else
				itemStates.Add(id,ITEMSTATE.OWN);
			// useTree accepts id here only because it was just set to OWN; it then demotes the
			// tree that was in use.
			useTree(id);
			Cargo.Instance.decreaseVibranium(require);
			foreach(OnStateChange callback in callbacklist)
			{
				callback();
			}
			return true;
		}

		/// <summary>
		/// Moves USE to id when id contains "tree" and is OWN or already USE; choosing the tree
		/// already in use demotes it and promotes it again, so it ends in USE.
		/// </summary>
		public bool useTree(string id)
		{	//나무 사용
			if(!id.Contains("tree"))
				return false;
			if(getItemState(id) != ITEMSTATE.OWN && getItemState(id) !=ITEMSTATE.USE)
				return false;
				
			itemStates[getCurUseTree()] = ITEMSTATE.OWN;
			if(itemStates.ContainsKey(id))
				itemStates[id] =ITEMSTATE.USE;
			else
				itemStates.Add(id,ITEMSTATE.USE);

			foreach(OnStateChange callback in callbacklist)
			{
				callback();
			}
			return true;
		}
		/// <summary>
		/// Returns the first cargo key in USE, or null if there is none. Hashtable enumeration
		/// order is unspecified, so if several keys were in USE any of them could come back; the
		/// same holds for the four getters below, which also match by substring.
		/// </summary>
		public string getCurUseCargo()
		{
			foreach(string id in itemStates.Keys)
			{
				if(id.Contains("cargo") && (ITEMSTATE)itemStates[id] == ITEMSTATE.USE)
					return id;
			}
			return null;
		}
		public string getCurUsePump()
		{
			foreach(string id in itemStates.Keys)
			{
				if(id.Contains("pump") && (ITEMSTATE)itemStates[id] == ITEMSTATE.USE)
					return id;
			}
			return null;
		}
		public string getCurUseNozzle()
		{
			foreach(string id in itemStates.Keys)
			{
				if(id.Contains("nozzle") && (ITEMSTATE)itemStates[id] == ITEMSTATE.USE)
					return id;
			}
			return null;
		}
		public string getCurUseSuit()
		{
			foreach(string id in itemStates.Keys)
			{
				if(id.Contains("suit") && (ITEMSTATE)itemStates[id] == ITEMSTATE.USE)
					return id;
			}
			return null;
		}
		public string getCurUseTree()
		{
			foreach(string id in itemStates.Keys)
			{
				if(id.Contains("tree") && (ITEMSTATE)itemStates[id] == ITEMSTATE.USE)
					return id;
			}
			return null;
		}

		/// <summary>
		/// Same swap as useTree, but it persists the choice with Save before notifying.
		/// </summary>
		public bool useCargo(string id)
		{	//컨테이너 사용
			if(!id.Contains("cargo"))
				return false;
			if(getItemState(id) != ITEMSTATE.OWN && getItemState(id) !=ITEMSTATE.USE)
				return false;
			itemStates[getCurUseCargo()] = ITEMSTATE.OWN;
			if(itemStates.ContainsKey(id))
				itemStates[id] =ITEMSTATE.USE;
			else
				itemStates.Add(id,ITEMSTATE.USE);
			FileManager.Instance.Save();
			foreach(OnStateChange callback in callbacklist)
			{
				callback();
			}
			return true;
		}
		/// <summary>
		/// Same swap for suits, without saving.
		/// </summary>
		public bool useSuit(string id)
		{	//우주복 사용
			if(!id.Contains("suit"))
				return false;
			if(getItemState(id) != ITEMSTATE.OWN && getItemState(id) !=ITEMSTATE.USE)
				return false;
			itemStates[getCurUseSuit()] = ITEMSTATE.OWN;
			if(itemStates.ContainsKey(id))
				itemStates[id] =ITEMSTATE.USE;
			else
				itemStates.Add(id,ITEMSTATE.USE);

			foreach(OnStateChange callback in callbacklist)
			{
				callback();
			}
			return true;
		}
		public bool usePump(string id)
		{	//펌프 사용
			if(!id.Contains("pump"))
				return false;
			if(getItemState(id) != ITEMSTATE.OWN && getItemState(id) !=ITEMSTATE.USE)
				return false;
			itemStates[getCurUsePump()] = ITEMSTATE.OWN;
			if(itemStates.ContainsKey(id))
				itemStates[id] =ITEMSTATE.USE;
			else
				itemStates.Add(id,ITEMSTATE.USE);
		
			foreach(OnStateChange callback in callbacklist)
			{
				callback();
			}
			return true;
		}
		public bool useNozzle(string id)
		{	//노즐 사용
			if(!id.Contains("nozzle"))
				return false;
			if(getItemState(id) != ITEMSTATE.OWN && getItemState(id) !=ITEMSTATE.USE)
				return false;
			itemStates[getCurUseNozzle()] = ITEMSTATE.OWN;
			if(itemStates.ContainsKey(id))
				itemStates[id] =ITEMSTATE.USE;
			else
				itemStates.Add(id,ITEMSTATE.USE);
			foreach(OnStateChange callback in callbacklist)
			{
				callback();
			}
			return true;
		}

		/// <summary>
		/// Keys never set read as LOCK, which is the state unlock starts from.
		/// </summary>
		public ITEMSTATE getItemState(string id)
		{	//아이템 상태 얻어옴

			if(!itemStates.ContainsKey(id))
				return ITEMSTATE.LOCK;
			return (ITEMSTATE) itemStates[id];
			
		}
		
		/// <summary>
		/// The field setters register here in Awake so that they also hear init.
		/// </summary>
		public void addOnStateChange(OnStateChange callback){
			callbacklist.Add(callback);
		}
	}//shop
}//ItemShop
