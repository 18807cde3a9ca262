/*
 * Tracks which of six power-up ids, the strings "0" to "5", the player has won, and saves them in
 * PlayerPrefs under "Powers" as one underscore-joined string. Start and Update read that string
 * back. ChoosePowerUps draws a random id that is not yet saved and appends it to the save.
 * RemovePowerUps deletes the id in UsedPower and rewrites the save. The won and available lists
 * are changed in place, so they stay in step with the save only through these methods.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text.RegularExpressions;

public class GachaPowerUps : MonoBehaviour {
	/// <summary>
	/// Set in Start, so it stays null until this component has started.
	/// </summary>
	public static GachaPowerUps Instance;
	#region PowerUps

	[Header("-----------PowerUps-----------")]
	public string powerUpsPresent;
	
	public string[] powerUpPresent;
	
	public List<string> AvailablePowerUps;
	
	public List<string> UserWonPowerUps;
	
	public string MyPower;

	#region UsingPowerUp
	[Header("-----------UsingPowerUps-----------")]
	public string[] AllPowersThatUserWon;	
	public int UsedPower;
	
	public string  AllP;
	
	

	#endregion

	#endregion	
      void Start ()
	  {
		  Instance=this;
		  powerUpsPresent = PlayerPrefs.GetString ("Powers");
		  
		  powerUpPresent = Regex.Split (powerUpsPresent, "_");
		  
		  // Copies saved ids into the won list, skipping any already listed so that duplicates in
		  // the save are not added twice.
		  for(int i=0;i<powerUpPresent.Length;i++)
		  {
			  if(!UserWonPowerUps.Contains(powerUpPresent[i]))
			   {
				   UserWonPowerUps.Add(powerUpPresent[i]);
			   }
		  }
		   
	  }
	
	
	void Update ()
	{
		// Re-reads the save every frame, so powerUpsPresent reflects writes from elsewhere before
		// ChoosePowerUps uses it.
		powerUpsPresent = PlayerPrefs.GetString ("Powers");
		
		powerUpPresent = Regex.Split (powerUpsPresent, "_");
	}
	

		public int ChoosePowerUps ()
	  {
		  RefillAvailablePowerUps();
		

		// Returns -1 when the pool is still empty after the refill.
		if(AvailablePowerUps.Count>0)
		  {
			    
				   // Random.Range with ints excludes the upper bound, so every index from 0 to
				   // Count-1 can be picked.
				   MyPower=AvailablePowerUps [Random.Range (0, AvailablePowerUps.Count)];
			     AvailablePowerUps.Remove (MyPower);
				   UserWonPowerUps.Add(MyPower);//for only saving in preffs
				 // Rebuilds the save by joining every won id with underscores; for example, won
				 // ids 1 and 3 become "1_3".
				 for(int i=0;i<UserWonPowerUps.Count;i++)
					 {
						 if(i==0)
						   {
							   powerUpsPresent = UserWonPowerUps [i];
						   }
						 else
						   {
							  
							   powerUpsPresent = powerUpsPresent + "_" + UserWonPowerUps [i];
						   }
					 }
				PlayerPrefs.SetString ("Powers", powerUpsPresent);
			 
				   
				   // Pool entries are numeric strings, so int.Parse returns the chosen id.
				   return(int.Parse(MyPower));
		  		
		   }
		  
		  else
		  {
		         return(-1);
		  }
		   
		  
	  }
	
	
	public void RemovePowerUps ()
	 {
		
			 AllPowersThatUserWon = Regex.Split(PlayerPrefs.GetString("Powers"),"_");
			
			  for(int i=0;i<AllPowersThatUserWon.Length;i++)
			  {
				  if(AllPowersThatUserWon[i]!=string.Empty && !UserWonPowerUps.Contains(AllPowersThatUserWon[i]))
				  {
					  UserWonPowerUps.Add(AllPowersThatUserWon[i]);
				  }
				  
				  
			  }
		  
		 
		
		
		
		
						// UsedPower is compared as its decimal string, which matches how ids are
						// stored.
						if(UserWonPowerUps.Contains(UsedPower+string.Empty))
						{
							for(int k=0;k<UserWonPowerUps.Count;k++)
							 {
								 if(UserWonPowerUps[k]==UsedPower+string.Empty)
								   {
									   UserWonPowerUps.Remove (UsedPower+string.Empty);
								   }
							 }
						  
							 PlayerPrefs.SetString("Powers" , string.Empty);

							 AllP = string.Empty;

							 // An empty won list leaves AllP empty, so the save becomes an empty
							 // string.
							 for(int i=0;i<UserWonPowerUps.Count;i++)
							 {
								if(i==0)
								  {
									  AllP=UserWonPowerUps[0];
								  }
								else
								  {
								 	  AllP = AllP + "_" + UserWonPowerUps [i];
								  }
							 }

				
							   PlayerPrefs.SetString("Powers" , AllP);
							
			   	}
			  
		 
	 }
	
	void RefillAvailablePowerUps ()
	 {
		 
		  // An empty save means nothing won, so the pool is all six ids, once each.
		  if(powerUpsPresent==string.Empty)
			 {
				 AvailablePowerUps.Clear();
				 for(int i=0;i<6;i++)
				  {
					  AvailablePowerUps.Add(i+string.Empty);
				  }
			 }
		   else
			 {
			      // Each non-empty saved id is taken out of the pool; for example, saved "2_4"
			      // with an empty pool refills it to six ids and leaves 0, 1, 3 and 5.
			      powerUpPresent = Regex.Split(powerUpsPresent,"_");
				
				for(int i=0;i<powerUpPresent.Length;i++)
				 {
					  if(powerUpPresent[i]!=string.Empty)
					   {
						   RemoveFromAvailablePowerUps(powerUpPresent[i]);
					   }
				 }
			 }
		 
		 
	 }
	
	
	void RemoveFromAvailablePowerUps (string PowerUpPresent)
	 {
		  // Refills the six ids only when the pool is empty; a partly filled pool is left as it is
		  // before the removal.
		  if(AvailablePowerUps.Count==0)
			  {
				     for(int i=0;i<6;i++)
				       {
				 		  	 AvailablePowerUps.Add(i+string.Empty);
				  		}
					
			  }
			
			
			
		   AvailablePowerUps.Remove(PowerUpPresent);
	 }
}
