/*
 * Lays out the form's labels and radio buttons for the current UI language and UI type, and opens
 * or brings forward the compiled help file. ModifyUIPostion picks pixel offsets through a
 * two-level switch on the parent culture name and CurUIType and stores them in instance fields. It
 * then hands the separator, text and label-size fields to a new obdaNoLabel and calls
 * SetRadBtnPostion, which shifts three groups of radio buttons sideways by the stored radio-button
 * offsets. Fields that a branch leaves alone keep whatever value they already held, so the result
 * also depends on those earlier values. OnBtnHelp uses the bShowHelp flag and the HelpProcess
 * field to tell a first launch from a repeat click, and ExitHelpFile clears both when the help
 * process exits.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Threading;
using Microsoft.Win32;
using System.IO.Ports;
using System.Diagnostics;
using System.Management ;

using Framework.Library;
using NativeAPI = Framework.Utility.NativeAPI;
using Framework.UIComponent;
using obdaNo.Serv.Interface;
using obdaNo.Client;

namespace ellaVia
{
	public partial class obdaNo_Commercial : ComForm
	{
		/// <summary>
		/// Chooses offsets in two steps: the outer switch matches the upper-cased parent culture
		/// name, and the inner switch matches CurUIType, where the 120DPI case has its own values
		/// and default covers every other UI type. The fields are written first and then read by
		/// the obdaNoLabel constructor and by SetRadBtnPostion at the end, so they must be set
		/// before either runs. A null parentCultureName makes ToUpper throw before any field
		/// changes. Calling the method again builds a new label object and shifts the radio buttons
		/// a second time.
		/// </summary>
		private void ModifyUIPostion()
		{			
			// Upper-casing makes the match case-insensitive, so a name such as zh-CHS reaches the
			// ZH-CHS case; any name not listed falls through to the outer default at the end.
			switch( this.parentCultureName.ToUpper() )
			{
				// Only the 120DPI branch writes the radio-button offsets here, and it writes
				// zeros, so SetRadBtnPostion leaves those buttons where they are; the default
				// branch zeroes the separator and text offsets but does not touch the radio-button
				// fields.
				case "EN":
				{
					switch(this.CurUIType)
					{
						case Enum.UIType.TravelMate_120DPI:
						{
							this.radbtn_rdonly_offset	= 0;
							this.radbtn_lock_offset		= 0;
							this.radbtn_unlock_offset	= 0;
														
							this.in_sep1_offset			= 0;
							this.in_sep2_offset			= 0;
							this.in_sep3_offset			= 0;
														
							this.in_text1_offset		= 0;
							// Under the 120DPI type the second text offset is 20 and the third and
							// fourth are 25, while the first text offset and all three separators
							// stay 0.
							this.in_text2_offset		= 20;
							this.in_text3_offset		= 25;
							this.in_text4_offset		= 25;
							break;
						}
						// Other UI types get zero for all seven separator and text offsets, which
						// gives the same result as the outer default branch.
						default:
						{
							this.in_sep1_offset			= 0;
							this.in_sep2_offset			= 0;
							this.in_sep3_offset			= 0;
														
							this.in_text1_offset		= 0;
							this.in_text2_offset		= 0;
							this.in_text3_offset		= 0;
							this.in_text4_offset		= 0;
							break;
						}
					}

				
					break;
				}
				// Both branches carry the same values as the EN case, so a change meant for
				// several of these languages has to be made in each case.
				case "ZH-CHS":
				{
					switch( this.CurUIType )
					{
						case Enum.UIType.TravelMate_120DPI:
						{
							this.radbtn_rdonly_offset	= 0;
							this.radbtn_lock_offset		= 0;
							this.radbtn_unlock_offset	= 0;
														
							this.in_sep1_offset			= 0;
							this.in_sep2_offset			= 0;
							this.in_sep3_offset			= 0;
														
							this.in_text1_offset		= 0;
							this.in_text2_offset		= 20;
							this.in_text3_offset		= 25;
							this.in_text4_offset		= 25;
							break;
						}
						default:
						{
							this.in_sep1_offset			= 0;
							this.in_sep2_offset			= 0;
							this.in_sep3_offset			= 0;
														
							this.in_text1_offset		= 0;
							this.in_text2_offset		= 0;
							this.in_text3_offset		= 0;
							this.in_text4_offset		= 0;
							break;
						}
					}
					
					break;
				}
				// Same values as the EN and ZH-CHS cases in both branches.
				case "ZH-CHT":
				{
					switch( this.CurUIType )
					{
						case Enum.UIType.TravelMate_120DPI:
						{
							this.radbtn_rdonly_offset	= 0;
							this.radbtn_lock_offset		= 0;
							this.radbtn_unlock_offset	= 0;
														
							this.in_sep1_offset			= 0;
							this.in_sep2_offset			= 0;
							this.in_sep3_offset			= 0;
														
							this.in_text1_offset		= 0;
							this.in_text2_offset		= 20;
							this.in_text3_offset		= 25;
							this.in_text4_offset		= 25;
							break;
						}
						default:
						{
							this.in_sep1_offset			= 0;
							this.in_sep2_offset			= 0;
							this.in_sep3_offset			= 0;
														
							this.in_text1_offset		= 0;
							this.in_text2_offset		= 0;
							this.in_text3_offset		= 0;
							this.in_text4_offset		= 0;
							break;
						}
					}

					
					break;
				}
				// Under the 120DPI type JA differs from EN only in text2 (15 instead of 20) and
				// text4 (21 instead of 25).
				case "JA":
				{
					switch( this.CurUIType )
					{
						case Enum.UIType.TravelMate_120DPI:
						{
							this.radbtn_rdonly_offset	= 0;
							this.radbtn_lock_offset		= 0;
							this.radbtn_unlock_offset	= 0;
														
							this.in_sep1_offset			= 0;
							this.in_sep2_offset			= 0;
							this.in_sep3_offset			= 0;
														
							this.in_text1_offset		= 0;
							this.in_text2_offset		= 15;
							this.in_text3_offset		= 25;
							this.in_text4_offset		= 21;
							break;
						}
						// Unlike most languages, the default branch here is not all zeros: text1
						// is 20 and text2 is -10, and negative values are passed to obdaNoLabel as
						// they are.
						default:
						{
							this.in_sep1_offset			= 0;
							this.in_sep2_offset			= 0;
							this.in_sep3_offset			= 0;
														
							this.in_text1_offset		= 20;
							this.in_text2_offset		= -10;
							this.in_text3_offset		= 0;
							this.in_text4_offset		= 0;
							break;
						}
					}

					
					break;
				}
				// SV repeats the JA 120DPI values; the order of assignments differs but the result
				// does not, since each field is written once.
				case "SV":
				{
					switch( this.CurUIType )
					{
						case Enum.UIType.TravelMate_120DPI:
						{
							this.in_sep1_offset			= 0;
							this.in_sep2_offset			= 0;
							this.in_sep3_offset			= 0;
													
							this.in_text1_offset		= 0;
							this.in_text2_offset		= 15;
							this.in_text3_offset		= 25;
							this.in_text4_offset		= 21;
						
							this.radbtn_rdonly_offset	= 0;
							this.radbtn_lock_offset		= 0;
							this.radbtn_unlock_offset	= 0;
							break;
						}
						// For other UI types only text2 is non-zero (-5), and the radio-button
						// fields are left unchanged.
						default:
						{
							this.in_sep1_offset			= 0;
							this.in_sep2_offset			= 0;
							this.in_sep3_offset			= 0;
													
							this.in_text1_offset		= 0;
							this.in_text2_offset		= -5;
							this.in_text3_offset		= 0;
							this.in_text4_offset		= 0;
							break;
						}
					}

					
					break;
				}
				// NL is the first case that moves a radio-button group under the 120DPI type: a
				// radbtn_lock_offset of 15 makes SetRadBtnPostion subtract 15 from the X of every
				// Lock button, so one at X 300 ends at X 285.
				case "NL":
				{
					switch( this.CurUIType )
					{
						case Enum.UIType.TravelMate_120DPI:
						{
							this.in_sep1_offset			= 0;
							this.in_sep2_offset			= 15;
							this.in_sep3_offset			= 15;
						
							// text1 is negative (-35) while the second and third separators are
							// 15; these values go to obdaNoLabel unchanged.
							this.in_text1_offset		= -35;
							this.in_text2_offset		= 21;
							this.in_text3_offset		= 25;
							this.in_text4_offset		= 10;
							
							this.radbtn_rdonly_offset	= 0;
							this.radbtn_lock_offset		= 15;
							this.radbtn_unlock_offset	= 0;
							break;
						}
						default:
						{
							this.in_sep1_offset			= 0;
							this.in_sep2_offset			= 0;
							this.in_sep3_offset			= 0;
						
							this.in_text1_offset		= 0;
							this.in_text2_offset		= 0;
							this.in_text3_offset		= 0;
							this.in_text4_offset		= 0;
							break;
						}
					}

					
					break;
				}
				// ES matches the NL 120DPI values, including the 15-pixel shift of the Lock
				// buttons, except text2, which is 12 instead of 21.
				case "ES":
				{
					switch( this.CurUIType )
					{
						case Enum.UIType.TravelMate_120DPI:
						{
							this.radbtn_rdonly_offset	= 0;
							this.radbtn_lock_offset		= 15;
							this.radbtn_unlock_offset	= 0;
							
							this.in_sep1_offset			= 0;
							this.in_sep2_offset			= 15;
							this.in_sep3_offset			= 15;
						
							this.in_text1_offset		= -35;
							this.in_text2_offset		= 12;
							this.in_text3_offset		= 25;
							this.in_text4_offset		= 10;
							break;
						}
						
						// Other UI types get small corrections only: sep3 is 4 and text4 is -3,
						// and everything else is 0.
						default:
						{
							this.in_sep1_offset			= 0;
							this.in_sep2_offset			= 0;
							this.in_sep3_offset			= 4;
						
							this.in_text1_offset		= 0;
							this.in_text2_offset		= 0;
							this.in_text3_offset		= 0;
							this.in_text4_offset		= -3;
							break;
						}
					}

					
					break;
				}
				// These three radio-button offsets are set before the inner switch, so they apply
				// to every UI type: read-only buttons move 7 pixels left, Lock buttons 20 and
				// Unlock buttons 10, e.g. an Unlock button at X 250 ends at X 240.
				case "FR":
				{
					this.radbtn_rdonly_offset = 7;
					this.radbtn_lock_offset = 20;
					this.radbtn_unlock_offset = 10;
					
					switch( this.CurUIType )
					{
						case Enum.UIType.TravelMate_120DPI:
						{
							this.in_sep1_offset			= 25;
							this.in_sep2_offset			= 20;
							this.in_sep3_offset			= 30;
						
							this.in_text1_offset		= 0;
							this.in_text2_offset		= 16;
							this.in_text3_offset		= 30;
							this.in_text4_offset		= 10;
													
							break;
						}
						// Other UI types use larger separator offsets than the 120DPI branch (sep1
						// 55 against 25) and mix positive and negative text offsets.
						default:
						{
							this.in_sep1_offset			= 55;
							this.in_sep2_offset			= 22;
							this.in_sep3_offset			= 30;
						
							this.in_text1_offset		= 15;
							this.in_text2_offset		= -25;
							this.in_text3_offset		= 7;
							this.in_text4_offset		= -16;
							break;
						}
					}

					
					break;
				}
				// DE sets no radio-button offsets in either branch, so they keep their earlier
				// values.
				case "DE":
				{
					switch( this.CurUIType )
					{
						
						case Enum.UIType.TravelMate_120DPI:
						{
							this.in_sep1_offset			= 0;
							this.in_sep2_offset			= 0;
							this.in_sep3_offset			= 0;
						
							this.in_text1_offset		= 0;
							this.in_text2_offset		= 12;
							this.in_text3_offset		= 20;
							this.in_text4_offset		= 20;
							break;
						}
						default:
						{
							this.in_sep1_offset			= 0;
							this.in_sep2_offset			= 0;
							this.in_sep3_offset			= 0;
						
							this.in_text1_offset		= 0;
							this.in_text2_offset		= 0;
							this.in_text3_offset		= 0;
							this.in_text4_offset		= 0;
							break;
						}
					}

					
					break;
				}
				case "IT":
				{
					switch( this.CurUIType )
					{
						
						case Enum.UIType.TravelMate_120DPI:
						{
							this.radbtn_rdonly_offset	= 0;
							this.radbtn_lock_offset		= 0;
							// The Unlock offset here is negative, and since SetRadBtnPostion
							// subtracts it, each Unlock button moves 5 pixels to the right, e.g.
							// from X 200 to X 205.
							this.radbtn_unlock_offset	= -5;
							
							this.in_sep1_offset			= 0;
							this.in_sep2_offset			= 0;
							this.in_sep3_offset			= 0;
						
							this.in_text1_offset		= 0;
							this.in_text2_offset		= 16;
							this.in_text3_offset		= 20;
							this.in_text4_offset		= 20;
							break;
						}
						default:
						{
							this.in_sep1_offset			= 0;
							this.in_sep2_offset			= 0;
							this.in_sep3_offset			= 0;
						
							this.in_text1_offset		= 0;
							this.in_text2_offset		= 0;
							this.in_text3_offset		= 0;
							this.in_text4_offset		= 0;
							break;
						}
					}

					
					break;
				}
				// PT copies the IT 120DPI values, including the 5-pixel rightward move of the
				// Unlock buttons.
				case "PT":
				{
					switch( this.CurUIType )
					{
						case Enum.UIType.TravelMate_120DPI:
						{
							this.radbtn_rdonly_offset	= 0;
							this.radbtn_lock_offset		= 0;
							this.radbtn_unlock_offset	= -5;
							
							this.in_sep1_offset			= 0;
							this.in_sep2_offset			= 0;
							this.in_sep3_offset			= 0;
						
							this.in_text1_offset		= 0;
							this.in_text2_offset		= 16;
							this.in_text3_offset		= 20;
							this.in_text4_offset		= 20;
							break;
						}
						// For other UI types PT sets sep3 to 8 and text2, text3 and text4 to -5, 2
						// and -4, where IT's default is all zeros.
						default:
						{
							this.in_sep1_offset			= 0;
							this.in_sep2_offset			= 0;
							this.in_sep3_offset			= 8;
						
							this.in_text1_offset		= 0;
							this.in_text2_offset		= -5;
							this.in_text3_offset		= 2;
							this.in_text4_offset		= -4;
							break;
						}
					}

					
					break;
				}
				
				// CS sets offsets only for the 120DPI type, with text2, text3 and text4 all at 20.
				case "CS":		
				{
					switch( this.CurUIType )
					{
						case Enum.UIType.TravelMate_120DPI:
						{			
							this.in_sep1_offset		= 0;
							this.in_sep2_offset		= 0;
							this.in_sep3_offset		= 0;
						
							this.in_text1_offset	= 0;
							this.in_text2_offset	= 20;
							this.in_text3_offset	= 20;
							this.in_text4_offset	= 20;
							break;
						}
						// This empty default leaves every offset field as it was, so other UI
						// types get whatever values the fields already held.
						default:
							break;
					}


					break;
				}
				// DA gives other UI types a first-separator offset of 40 paired with a text2 of
				// -20.
				case "DA":
				{
					switch( this.CurUIType )
					{
						case Enum.UIType.TravelMate_120DPI:
						{			
							this.in_sep1_offset		= 0;
							this.in_sep2_offset		= 0;
							this.in_sep3_offset		= 0;
						
							this.in_text1_offset	= 0;
							this.in_text2_offset	= 15;
							this.in_text3_offset	= 20;
							this.in_text4_offset	= 20;
							break;
						}
						default:
						{			
							this.in_sep1_offset		= 40;
							this.in_sep2_offset		= 0;
							this.in_sep3_offset		= 0;
						
							this.in_text1_offset	= 0;
							this.in_text2_offset	= -20;
							this.in_text3_offset	= 0;
							this.in_text4_offset	= 0;
							break;
						}
					}


					break;
				}
				// FI is the only case that sets radio-button offsets in its default branch but not
				// in its 120DPI branch.
				case "FI":
				{
					switch( this.CurUIType )
					{
						case Enum.UIType.TravelMate_120DPI:
						{		
							this.in_sep1_offset		= 0;
							this.in_sep2_offset		= 0;
							this.in_sep3_offset		= 25;
						
							this.in_text1_offset	= 0;
							this.in_text2_offset	= 15;
							this.in_text3_offset	= 40;
							this.in_text4_offset	= 13;
							break;
						}
						default:
						{		
							this.in_sep1_offset		= 50;
							this.in_sep2_offset		= 20;
							this.in_sep3_offset		= 40;
						
							this.in_text1_offset	= 30;
							this.in_text2_offset	= -20;
							this.in_text3_offset	= 10;
							this.in_text4_offset	= -20;

							// With an Unlock offset of 0, SetRadBtnPostion skips the Unlock group,
							// while read-only buttons move 7 pixels left and Lock buttons 20.
							this.radbtn_rdonly_offset = 7;
							this.radbtn_lock_offset = 20;
							this.radbtn_unlock_offset = 0;
							break;
						}
					}

					break;
				}
				#region -- EU
				// EL sets in_label1_size to 10 and in_label2_size to 20 for both UI types, and a
				// Lock offset of 10 only for the 120DPI type.
				case "EL":
				{
					switch( this.CurUIType )
					{
						case Enum.UIType.TravelMate_120DPI:
						{		
							this.in_sep1_offset		= 55;
							this.in_sep2_offset		= 20;
							this.in_sep3_offset		= 25;
						
							this.in_text1_offset	= 30;
							this.in_text2_offset	= 15;
							this.in_text3_offset	= 30;
							this.in_text4_offset	= 13;

							this.radbtn_lock_offset = 10;
							
							// The label size fields are assigned only for a few languages.
							// Everywhere else they keep their earlier values when passed to
							// obdaNoLabel.
							this.in_label1_size		= 10;
							this.in_label2_size		= 20;
							break;
						}
						default:
						{		
							this.in_sep1_offset		= 40;
							this.in_sep2_offset		= 0;
							this.in_sep3_offset		= 0;
						
							this.in_text1_offset	= 0;
							this.in_text2_offset	= -20;
							this.in_text3_offset	= 0;
							this.in_text4_offset	= 0;
							
							this.in_label1_size		= 10;
							this.in_label2_size		= 20;

							// Setting the Lock offset to 0 here makes SetRadBtnPostion leave the
							// Lock buttons in place for other UI types.
							this.radbtn_lock_offset = 0;
							break;
						}
					}

					break;
				}
				// HU only changes the 120DPI layout; its default branch is empty, as in CS.
				case "HU":
				{
					switch( this.CurUIType )
					{
						case Enum.UIType.TravelMate_120DPI:
						{		
							this.in_sep1_offset		= 55;
							this.in_sep2_offset		= 20;
							this.in_sep3_offset		= 25;
						
							this.in_text1_offset	= 0;
							this.in_text2_offset	= -10;
							this.in_text3_offset	= 30;
							this.in_text4_offset	= 13;
						
							this.radbtn_lock_offset = 10;
							break;
						}
						default:
							break;
					}


					break;
				}
				// NO's default writes just sep1 (20) and text2 (-20), so the other five separator
				// and text offsets keep their earlier values.
				case "NO":
				{
					switch( this.CurUIType )
					{
						case Enum.UIType.TravelMate_120DPI:
						{		
							this.in_sep1_offset		= 55;
							this.in_sep2_offset		= 20;
							this.in_sep3_offset		= 25;
						
							this.in_text1_offset	= 0;
							this.in_text2_offset	= 10;
							this.in_text3_offset	= 30;
							this.in_text4_offset	= 15;
						
							this.radbtn_lock_offset = 20;
							break;
						}
						default:
						{
							this.in_sep1_offset		= 20;
							this.in_text2_offset	= -20;
							break;
						}
					}

					
					break;
				}
				// PL uses a negative text2 in both branches (-30 and -50) and sets the Lock offset
				// to 0 only for the 120DPI type.
				case "PL":
				{
					switch( this.CurUIType )
					{
						case Enum.UIType.TravelMate_120DPI:
						{		
							this.in_sep1_offset		= 50;
							this.in_sep2_offset		= 15;
							this.in_sep3_offset		= 10;
						
							this.in_text1_offset	= 0;
							this.in_text2_offset	= -30;
							this.in_text3_offset	= 25;
							this.in_text4_offset	= 10;
						
							this.radbtn_lock_offset = 0;
							break;
						}
						default:
						{		
							this.in_sep1_offset		= 30;
							this.in_sep2_offset		= 10;
							this.in_sep3_offset		= 10;
						
							this.in_text1_offset	= 30;
							this.in_text2_offset	= -50;
							this.in_text3_offset	= 0;
							this.in_text4_offset	= -5;
							break;
						}
					}

					
					break;
				}
				// RU sets the Lock offset to 20 for both UI types, but the read-only offset of 7
				// only for the 120DPI type.
				case "RU":
				{
					switch( this.CurUIType )
					{
						case Enum.UIType.TravelMate_120DPI:
						{		
							this.in_sep1_offset		= 60;
							this.in_sep2_offset		= 45;
							this.in_sep3_offset		= 23;
						
							this.in_text1_offset	= 0;
							this.in_text2_offset	= 20;
							this.in_text3_offset	= 20;
							this.in_text4_offset	= 10;

							this.radbtn_lock_offset = 20;
							this.radbtn_rdonly_offset = 7;
							break;
						}
						default:
						{		
							this.in_sep1_offset		= 70;
							this.in_sep2_offset		= 48;
							this.in_sep3_offset		= 30;
						
							this.in_text1_offset	= 30;
							this.in_text2_offset	= -15;
							this.in_text3_offset	= -8;
							this.in_text4_offset	= -16;
							
							// RU's default also sets in_label2_size to 10, while in_label1_size
							// keeps its earlier value.
							this.in_label2_size		= 10;

							this.radbtn_lock_offset = 20;
							break;
						}
					}
					break;
				}
				// TR gives the 120DPI type the same values as CS and leaves other UI types
				// unchanged.
				case "TR":
				{
					switch( this.CurUIType )
					{
						case Enum.UIType.TravelMate_120DPI:
						{		
							this.in_sep1_offset		= 0;
							this.in_sep2_offset		= 0;
							this.in_sep3_offset		= 0;
						
							this.in_text1_offset	= 0;
							this.in_text2_offset	= 20;
							this.in_text3_offset	= 20;
							this.in_text4_offset	= 20;
							break;
						}
						default:
							break;
					}
					break;
				}
				// BG writes the same 120DPI values as HR, ET, LV, LT, RO, SK and SL: sep1 20,
				// text3 and text4 20, and everything else 0.
				case "BG":
				{
					switch( this.CurUIType )
					{
						case Enum.UIType.TravelMate_120DPI:
						{		
							this.in_sep1_offset		= 20;
							this.in_sep2_offset		= 0;
							this.in_sep3_offset		= 0;
						
							this.in_text1_offset	= 0;
							this.in_text2_offset	= 0;
							this.in_text3_offset	= 20;
							this.in_text4_offset	= 20;
							break;
						}
						// BG's default writes all seven fields, with sep1 20 and text2 -30.
						default:
						{		
							this.in_sep1_offset		= 20;
							this.in_sep2_offset		= 0;
							this.in_sep3_offset		= 0;
						
							this.in_text1_offset	= 0;
							this.in_text2_offset	= -30;
							this.in_text3_offset	= 0;
							this.in_text4_offset	= 0;
							break;
						}
					}

					
					break;
				}
				// HR's default, like those of ET and SL, writes only sep1 (10) and text2 (-10) and
				// keeps the rest.
				case "HR":
				{
					switch( this.CurUIType )
					{
						case Enum.UIType.TravelMate_120DPI:
						{		
							this.in_sep1_offset		= 20;
							this.in_sep2_offset		= 0;
							this.in_sep3_offset		= 0;
						
							this.in_text1_offset	= 0;
							this.in_text2_offset	= 0;
							this.in_text3_offset	= 20;
							this.in_text4_offset	= 20;
							break;
						}
						default:
						{
							this.in_sep1_offset		= 10;
							this.in_text2_offset	= -10;
							break;
						}
					}

					
					break;
				}
				// ET repeats the HR values in both branches.
				case "ET":
				{
					switch( this.CurUIType )
					{
						case Enum.UIType.TravelMate_120DPI:
						{		
							this.in_sep1_offset		= 20;
							this.in_sep2_offset		= 0;
							this.in_sep3_offset		= 0;
						
							this.in_text1_offset	= 0;
							this.in_text2_offset	= 0;
							this.in_text3_offset	= 20;
							this.in_text4_offset	= 20;
							break;
						}
						default:
						{
							this.in_sep1_offset		= 10;
							this.in_text2_offset	= -10;
							break;
						}
					}

					
					break;
				}
				// LV, LT, RO and SK leave other UI types unchanged through an empty default.
				case "LV":
				{
					switch( this.CurUIType )
					{
						
						case Enum.UIType.TravelMate_120DPI:
						{		
							this.in_sep1_offset		= 20;
							this.in_sep2_offset		= 0;
							this.in_sep3_offset		= 0;
						
							this.in_text1_offset	= 0;
							this.in_text2_offset	= 0;
							this.in_text3_offset	= 20;
							this.in_text4_offset	= 20;
							break;
						}
						default:
							break;
					}

					
					break;
				}
				case "LT":
				{
					switch( this.CurUIType )
					{
						case Enum.UIType.TravelMate_120DPI:
						{		
							this.in_sep1_offset		= 20;
							this.in_sep2_offset		= 0;
							this.in_sep3_offset		= 0;
						
							this.in_text1_offset	= 0;
							this.in_text2_offset	= 0;
							this.in_text3_offset	= 20;
							this.in_text4_offset	= 20;
							break;
						}
						default:
							break;
					}

					
					break;
				}
				case "RO":
				{
					switch( this.CurUIType )
					{
						case Enum.UIType.TravelMate_120DPI:
						{		
							this.in_sep1_offset		= 20;
							this.in_sep2_offset		= 0;
							this.in_sep3_offset		= 0;
						
							this.in_text1_offset	= 0;
							this.in_text2_offset	= 0;
							this.in_text3_offset	= 20;
							this.in_text4_offset	= 20;
							break;
						}
						default:
							break;
					}
						
					break;
				}
				case "SK":
				{
					switch( this.CurUIType )
					{
						case Enum.UIType.TravelMate_120DPI:
						{		
							this.in_sep1_offset		= 20;
							this.in_sep2_offset		= 0;
							this.in_sep3_offset		= 0;
						
							this.in_text1_offset	= 0;
							this.in_text2_offset	= 0;
							this.in_text3_offset	= 20;
							this.in_text4_offset	= 20;
							break;
						}
						default:
							break;
					}

					
					break;
				}
				// SL repeats the HR values in both branches.
				case "SL":
				{
					switch( this.CurUIType )
					{
						
						case Enum.UIType.TravelMate_120DPI:
						{		
							this.in_sep1_offset		= 20;
							this.in_sep2_offset		= 0;
							this.in_sep3_offset		= 0;
						
							this.in_text1_offset	= 0;
							this.in_text2_offset	= 0;
							this.in_text3_offset	= 20;
							this.in_text4_offset	= 20;
						
							break;
						}
						default:
						{
							this.in_sep1_offset		= 10;
							this.in_text2_offset	= -10;
							break;
						}
					}
											
					break;
				}
				#endregion
				// A culture not listed above gets zeros for the seven separator and text offsets;
				// radio-button offsets and label sizes are not touched.
				default:
				{
					this.in_sep1_offset		= 0;
					this.in_sep2_offset		= 0;
					this.in_sep3_offset		= 0;
				
					this.in_text1_offset	= 0;
					this.in_text2_offset	= 0;
					this.in_text3_offset	= 0;
					this.in_text4_offset	= 0;
			
					break;
				}
			}
	
			// Init obdaNoLabel
			this.instLabel = new obdaNoLabel( this.CurUIType, this.in_sep1_offset, this.in_sep2_offset, this.in_sep3_offset,
				this.in_text1_offset, this.in_text2_offset, this.in_text3_offset, this.in_text4_offset,
				this.in_label1_size,  this.in_label2_size,  this.in_label3_size,  this.in_label4_size );
			
			// Init label position
			this.SetRadBtnPostion();
		}
		
		/// <summary>
		/// Moves each radio-button group sideways by subtracting its offset from the current X and
		/// keeping Y: four read-only buttons, ten Lock buttons and ten Unlock buttons. Because the
		/// move is relative to the current position, each call adds another shift, so it should run
		/// once per layout; a positive offset moves buttons left and a negative one moves them
		/// right.
		/// </summary>
		private void SetRadBtnPostion()
		{
			// A zero offset skips the group, so those buttons stay at their current position.
			if( this.radbtn_rdonly_offset != 0 )
			{
				this.radBtn_RHD_RdOnly.Location = new Point( radBtn_RHD_RdOnly.Location.X - this.radbtn_rdonly_offset, radBtn_RHD_RdOnly.Location.Y );
				this.radBtn_ODD_RdOnly.Location = new Point( radBtn_ODD_RdOnly.Location.X - this.radbtn_rdonly_offset, radBtn_ODD_RdOnly.Location.Y );
				this.radBtn_FPY_RdOnly.Location = new Point( radBtn_FPY_RdOnly.Location.X - this.radbtn_rdonly_offset, radBtn_FPY_RdOnly.Location.Y );
				this.radBtn_NHD_RdOnly.Location = new Point( radBtn_NHD_RdOnly.Location.X - this.radbtn_rdonly_offset, radBtn_NHD_RdOnly.Location.Y );
			}
			
			// The Lock group also includes all-device, printer, BT, IR and port buttons that the
			// read-only group lacks.
			if( this.radbtn_lock_offset != 0 )
			{
				this.radBtn_AllDevice_Lock.Location = new Point( radBtn_AllDevice_Lock.Location.X - this.radbtn_lock_offset, radBtn_AllDevice_Lock.Location.Y );
				this.radBtn_RHD_Lock.Location = new Point( radBtn_RHD_Lock.Location.X - this.radbtn_lock_offset, radBtn_RHD_Lock.Location.Y );
				this.radBtn_ODD_Lock.Location = new Point( radBtn_ODD_Lock.Location.X - this.radbtn_lock_offset, radBtn_ODD_Lock.Location.Y );
				this.radBtn_FPY_Lock.Location = new Point( radBtn_FPY_Lock.Location.X - this.radbtn_lock_offset, radBtn_FPY_Lock.Location.Y );
				this.radBtn_NHD_Lock.Location = new Point( radBtn_NHD_Lock.Location.X - this.radbtn_lock_offset, radBtn_NHD_Lock.Location.Y );
				this.radBtn_Printer_Lock.Location = new Point( radBtn_Printer_Lock.Location.X - this.radbtn_lock_offset, radBtn_Printer_Lock.Location.Y );
				this.radBtn_BT_Lock.Location = new Point( radBtn_BT_Lock.Location.X - this.radbtn_lock_offset, radBtn_BT_Lock.Location.Y );;
				this.radBtn_IR_Lock.Location = new Point( radBtn_IR_Lock.Location.X - this.radbtn_lock_offset, radBtn_IR_Lock.Location.Y );
				this.radBtn_SerPort_Lock.Location = new Point( radBtn_SerPort_Lock.Location.X - this.radbtn_lock_offset, radBtn_SerPort_Lock.Location.Y );
				this.radBtn_ParPort_Lock.Location = new Point( radBtn_ParPort_Lock.Location.X - this.radbtn_lock_offset, radBtn_ParPort_Lock.Location.Y );
			}

			// The Unlock group mirrors the Lock group button for button, so the same ten kinds of
			// control move by radbtn_unlock_offset.
			if( this.radbtn_unlock_offset != 0 )
			{
				this.radBtn_AllDevice_Unlock.Location = new Point( radBtn_AllDevice_Unlock.Location.X - this.radbtn_unlock_offset, radBtn_AllDevice_Unlock.Location.Y );
				this.radBtn_RHD_Unlock.Location = new Point( radBtn_RHD_Unlock.Location.X - this.radbtn_unlock_offset, radBtn_RHD_Unlock.Location.Y );
				this.radBtn_ODD_Unlock.Location = new Point( radBtn_ODD_Unlock.Location.X - this.radbtn_unlock_offset, radBtn_ODD_Unlock.Location.Y );
				this.radBtn_FPY_Unlock.Location = new Point( radBtn_FPY_Unlock.Location.X - this.radbtn_unlock_offset, radBtn_FPY_Unlock.Location.Y );
				this.radBtn_NHD_Unlock.Location = new Point( radBtn_NHD_Unlock.Location.X - this.radbtn_unlock_offset, radBtn_NHD_Unlock.Location.Y );
				this.radBtn_Printer_Unlock.Location = new Point( radBtn_Printer_Unlock.Location.X - this.radbtn_unlock_offset, radBtn_Printer_Unlock.Location.Y );
				this.radBtn_BT_Unlock.Location = new Point( radBtn_BT_Unlock.Location.X - this.radbtn_unlock_offset, radBtn_BT_Unlock.Location.Y );;
				this.radBtn_IR_Unlock.Location = new Point( radBtn_IR_Unlock.Location.X - this.radbtn_unlock_offset, radBtn_IR_Unlock.Location.Y );
				this.radBtn_SerPort_Unlock.Location = new Point( radBtn_SerPort_Unlock.Location.X - this.radbtn_unlock_offset, radBtn_SerPort_Unlock.Location.Y );
				this.radBtn_ParPort_Unlock.Location = new Point( radBtn_ParPort_Unlock.Location.X - this.radbtn_unlock_offset, radBtn_ParPort_Unlock.Location.Y );				
			}
		}
		
		// Help
		#region Help
        protected override void OnBtnHelp()
        {
            // Any exception in the whole help flow is swallowed by the empty catch below, so a
            // missing registry key or BaseFolder value, or a process start that throws, leaves the
            // click with no visible effect.
            try
            {
                // A false bShowHelp means no help process started by this form is known to be
                // running; it becomes true after a start and goes back to false in ExitHelpFile.
                if( false == this.bShowHelp )
                {
                    // New help process
                    HelpProcess = new Process();

                    // Start info
                    ProcessStartInfo startInfo = new ProcessStartInfo();

                    // Log
                    this.WriteLog( this.strLogFileName, "Start to open obdaNo help file" );

                    // Path variable
                    string fileDir	= null;
                    // The help file path is BaseFolder, then \eLock\Help File\, then an LCID and
                    // .chm. The LCID comes from the parent UI culture, or from the UI culture
                    // itself when the parent's name is empty, as it is for the invariant culture;
                    // an LCID of 7 would give a name ending in \7.chm, and ToUpper has no effect
                    // on the digit string.
                    string fileName = null;

                    // Handle variable
                    string caption			= "Alririo obdaNo Management Help";
                    // FindWindow results are stored as int, where 0 means no top-level window with
                    // that title was found.
                    int processHandle		= 0;

                    // Get file dir
                    Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey( @"Software\Alririo\Empowering Technology 3.0\Framework", false );
                    // The key is opened read-only (false), and the BaseFolder value is converted
                    // to a string before the key is closed.
                    fileDir = rk.GetValue( "BaseFolder" ).ToString();
                    rk.Close();

                    // Add this for Branding
                    if( Thread.CurrentThread.CurrentUICulture.Parent.ToString().Length != 0 )
                        fileName = fileDir + @"\eLock\Help File\" + Thread.CurrentThread.CurrentUICulture.Parent.LCID.ToString().ToUpper() + ".chm";
					else
						fileName = fileDir + @"\eLock\Help File\" + Thread.CurrentThread.CurrentUICulture.LCID.ToString().ToUpper() + ".chm";

                    // log
                    this.WriteLog( this.strLogFileName, "Help file path = " + fileName );

                    // Check the help window is open or not
                    if( caption != null )
                    {
                        // Find the window handle
                        if( ( processHandle = NativeAPI.FindWindow( null, caption ) ) != 0 )
                        {
                            // Set Window State: Normal
                            NativeAPI.ShowWindow( (IntPtr)processHandle, SW_RESTORE );

                            // Set focus
                            NativeAPI.SetForegroundWindow( (IntPtr)processHandle );

                            // Returning here after an existing help window was restored and
                            // focused leaves bShowHelp false and HelpProcess holding a new Process
                            // that was never started, so the next click searches by caption again.
                            return;
                        }
                    }

                    // Check language file is exist or not
                    if( File.Exists( fileName ) == true )
                    {
                        // log
                        this.WriteLog( this.strLogFileName, "Help file doesn't existed" );

                        // Open current UI language help file
                        HelpProcess.StartInfo.FileName = fileName;
                    }
                    else
                    {
                        // File dir is null
                        if( fileDir == null )
                        {
                            // Open English version file
                            HelpProcess.StartInfo.FileName = fileDir + @"\eLock\Help File\9.chm";
                        }
                        else// Open English version file
                        {
                            // When the culture-specific file does not exist, the path falls back
                            // to 9.chm in the same Help File folder.
                            HelpProcess.StartInfo.FileName = fileDir + @"\eLock\Help File\9.chm";                            
                        }
                    }

                    // Open file
                    startInfo.FileName = HelpProcess.StartInfo.FileName;
                    // The working directory is the obdaNo folder under the base folder, not the
                    // help file's own folder.
                    startInfo.WorkingDirectory = fileDir + @"\eLock\";

                    // Start the help file
                    HelpProcess = System.Diagnostics.Process.Start( startInfo );

                    // Add hook for help process exited event
                    HelpProcess.EnableRaisingEvents = true;
                    // EnableRaisingEvents must be true for Exited to fire, and the handler then
                    // resets state through ExitHelpFile; Process.Exited is raised on a thread-pool
                    // thread unless a SynchronizingObject is set, so ExitHelpFile may run off the
                    // UI thread.
                    HelpProcess.Exited += new EventHandler( ExitHelpFile );

                    // Show help windows in the first time
                    this.bShowHelp = true;

                    // Have to wait the help file is openned
                    if( caption != null )
                    {
                        // Background count
                        int time = 0;

                        // Loop: wait about 3s
                        while( ( processHandle = NativeAPI.FindWindow( null, caption ) ) == 0 )
                        {
                            // thread sleep
                            Thread.Sleep( 500 );

                            // Wait about 3 seconds
                            time++;
                            // The loop checks the caption first and sleeps 500 ms per miss; time
                            // reaches 6 after the sixth miss, so the wait lasts at most about 3000
                            // ms and blocks the calling thread. If the window never appears, the
                            // handle is 0 when the restore and focus calls below run.
                            if( time > 5 )
                                break;
                        }

                        // Set Window State: Normal
                        NativeAPI.ShowWindow( (IntPtr)processHandle, SW_RESTORE );

                        // Set focus
                        NativeAPI.SetForegroundWindow( (IntPtr)processHandle );
                    }
                }
                else
                {
                    // Set window state: normal
                    int obdaNoHandle = NativeAPI.FindWindow( null, "Alririo obdaNo Management Help" );
                    // On a repeat click, the window with the same caption as the first launch and
                    // then any window titled HTML Help are restored and focused, so the second
                    // ends up in front; a title that is not found gives handle 0, which is passed
                    // on unchanged.
                    NativeAPI.ShowWindow( (IntPtr)obdaNoHandle, SW_RESTORE );

                    // Set focus
                    NativeAPI.SetForegroundWindow( (IntPtr)obdaNoHandle );

                    // Set window state: normal
                    int helpHandle = NativeAPI.FindWindow( null, "HTML Help" );
                    NativeAPI.ShowWindow( (IntPtr)helpHandle, SW_RESTORE );

                    // Set focus
                    NativeAPI.SetForegroundWindow( (IntPtr)helpHandle );
                }
            }
            catch
            {
            }
		}
		
		/// <summary>
		/// Exited handler registered in OnBtnHelp: dropping HelpProcess and clearing bShowHelp
		/// makes the next help click take the launch path again.
		/// </summary>
		private void ExitHelpFile( object sender, EventArgs e )
		{
			HelpProcess = null;
			this.bShowHelp = false;
		}
		#endregion
    }
}
