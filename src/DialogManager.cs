/*
 * Runs a one-time "do you like this game" review flow through native message boxes and keeps its
 * progress in three PlayerPrefs flags. ShowDialogBoxOnGameOver gates the flow, resets the flags
 * and opens DisplayLikeGameDialogs. "Yes" leads to ReviewApp, which opens the store page and
 * grants a reward through CharacterSelectionController. "No" leads to a suggestion prompt and a
 * thanks box. Each answer is delivered to a callback, so the steps are chained lambdas, not
 * sequential code.
 */
using UnityEngine;
using System.Xml.Serialization;
using System;


public class DialogManager : Singleton <DialogManager> {

	private static bool instanceFound = false;

	
	CharacterSelectionController characterSelectionController ;
	
        string APP_URL =  "https://play.google.com/store/apps/details?id=com.example.app";

	/// <summary>
	/// Inserted into the review message, giving "Please leave a reveiw to unlock the mystery Gun".
	/// </summary>
	string mysteryItemName = "Gun";	


		/// <summary>
		/// PlayerPrefs.GetInt returns 0 for a missing key, so all three flags read 0 on a fresh
		/// install.
		/// </summary>
		public int IsReviewPlaced
		{
			get{ return PlayerPrefs.GetInt("IsReviewPlaced");}
			set{ PlayerPrefs.SetInt("IsReviewPlaced",value);}

		}

	public int ReviewProcessCanceled
	{
		get{ return PlayerPrefs.GetInt("ReviewProcessCanceled");}
		set{ PlayerPrefs.SetInt("ReviewProcessCanceled",value);}

	}

	public int IsGameOverReview
	{
		get{ return PlayerPrefs.GetInt("IsGameOverReview");}
		set{ PlayerPrefs.SetInt("IsGameOverReview",value);}

	}






	public override void Awake()
	{
		base.Awake();
	}

	public void DisplayLikeGameDialogs()
	{

		NativeDialogs.Instance.ShowMessageBox( string.Empty,
		                                            " Do you like this game ?",
		                                             new string[] {"Yes", "No"},
		                                             true, // Cancellable
													 ( string button ) => {
														// The callback receives the button label, so these
														// strings must match the array exactly; any other
														// value does nothing.
														if(button.Equals ("Yes"))
														{
															ReviewApp("Please leave a reveiw to unlock the mystery " +mysteryItemName);
														}else if(button.Equals ("No"))
														{
															NativeDialogs.Instance.ShowPromptMessageBox(string.Empty,
															                                 "Please send us your suggestion. ",
															                                 string.Empty,
															                                 new string[] { "Send"},
															                                 true, // Cancellable
															                                 ( string prompt, string btnClose ) => 
															                                 {
															                                 		// Only "Send" moves on to the thanks box.
															                                 		if(btnClose.Equals ("Send"))
															                                 		{
															                                 			NativeDialogs.Instance.ShowMessageBox(string.Empty,
															                                 			                                      "Thanks",
															                                 			                                      new string[] { "Close"},
															                                 			                                      true, // Cancellable
															                                 			                                      ( string thanksButton ) => {
															                                 																if(thanksButton.Equals ("Close"))
															                                 																{
																// The flags are set only when "Close" is pressed, so
																// dismissing the thanks box any other way leaves
																// them at 0.
																IsReviewPlaced = 1;
															ReviewProcessCanceled = 1;

															                                 																}
															                                                                                                                       }
															                                 			                                     );

															                                 		}
															                                 });
														}



									}
														);
	}


	public void ReviewApp( string msg)
	{


					NativeDialogs.Instance.ShowMessageBox( "Review",
													 msg,
													 new string[] {"Yes", "NO"},
													 true, // Cancellable
													 ( string button ) => {
									// This box's labels are "Yes" and "NO", and the comparisons
									// follow that exact casing.
									if(button.Equals("Yes"))
									{
										Application.OpenURL(APP_URL.Trim());			
										IsReviewPlaced = 1;
										// The scene object is found by name, so the reward is
										// granted only if the character selection screen exists at
										// that moment. Otherwise the review is recorded with no
										// reward.
										GameObject csc = GameObject.Find("Character_Selection_Screen");
                                		if(csc != null)
                                		{
											characterSelectionController = csc.GetComponent<CharacterSelectionController>();

											if(characterSelectionController != null)
											{
												characterSelectionController.PurchaseSucess();
											}
                                		}

									}else if(button.Equals("NO"))
									{

										NativeDialogs.Instance.ShowMessageBox(string.Empty,
										                                      "Thanks",
										                                      new string[] { "Close"},
										                                      true, // Cancellable
										                                      ( string thanksButton ) => {
							// Unlike the thanks box after a suggestion, this callback sets the
							// flags whichever button it receives.
							IsReviewPlaced = 1;
							ReviewProcessCanceled = 1;
	

										                                                            }
										                                      );
									}
					}
													 );
	}


	/// <summary>
	/// Example: with Islive 1 and IsGameOverReview 0, the flag is set to 1, the other two are
	/// cleared and the dialogs open. Any later call skips the flow.
	/// </summary>
	public void ShowDialogBoxOnGameOver()
	{

		if(WebManager.Instance.CurrentGameData.Islive == 1 && IsGameOverReview == 0)
		{		

			IsGameOverReview = 1;
			IsReviewPlaced = 0;
			ReviewProcessCanceled = 0;
			DisplayLikeGameDialogs();			
		}
	}
		
	
		
}
