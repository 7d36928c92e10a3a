/*
 * Handles the model-selection panel of the system settings form for LED modules. Four family radio
 * buttons (artemis, ares, athena, zeus) each show one group box and hide the rest, and each model
 * radio button inside a box picks a scan mode. Most model handlers first call selectScanModule to
 * clear the model buttons of the other families, then pass a code to Set_ScanMode. Artemis and
 * Athena models also pin the size boxes and write Module_Size and the current LED_Input_Array
 * entry. Size edits, whether from a model button or a numeric box, set b_ModulSize_Changed and
 * reload i_ModulSize_Time from Functions.Const_Changed_Delay.
 */
using System;
using System.Windows.Forms;
using System.Collections;

namespace TalveVel
{
	public partial class FrmSystem : System.Windows.Forms.Form
	{
		/// <summary>
		/// These fields are static, so every FrmSystem instance shares one copy for the life of the
		/// process. The ToolTip is created once, when the type is first used.
		/// </summary>
		public static String Str_FormText = "";

		public static ToolTip MyToolTip = new ToolTip();
		public static ArrayList AryList_Prompt = new ArrayList();

		/// <summary>
		/// Static and initially false; no handler in this part of the class writes it.
		/// </summary>
		public static bool b_Paramater_Changed = false;

		/// <summary>
		/// There is no test of Checked, so this runs when the button is checked and also when it is
		/// unchecked. Whichever of the four family handlers runs last decides which group box stays
		/// visible.
		/// </summary>
		private void radioButton_artemis_CheckedChanged(object sender, EventArgs e)
		{
			groupBox_artemis.Visible = true;
			groupBox_ares.Visible = false;
			groupBox_athena.Visible = false;
			groupBox_zeus.Visible = false;
		}

		/// <summary>
		/// Shows only the Ares box; like the other family handlers, it runs on both check and
		/// uncheck.
		/// </summary>
		private void radioButton_ares_CheckedChanged(object sender, EventArgs e)
		{
			groupBox_ares.Visible = true;
			groupBox_zeus.Visible = false;
			groupBox_athena.Visible = false;
			groupBox_artemis.Visible = false;
		}

		private void radioButton_athena_CheckedChanged(object sender, EventArgs e)
		{
			groupBox_athena.Visible = true;
			groupBox_artemis.Visible = false;
			groupBox_zeus.Visible = false;
			groupBox_ares.Visible = false;
		}

		private void radioButton_zeus_CheckedChanged(object sender, EventArgs e)
		{
			groupBox_zeus.Visible = true;
			groupBox_ares.Visible = false;
			groupBox_athena.Visible = false;
			groupBox_artemis.Visible = false;
		}

		/// <summary>
		/// CheckedChanged fires on uncheck as well as check, and also when code sets Checked.
		/// Requiring both Checked and Focused limits the work to a user click on this button. When
		/// selectScanModule clears other buttons, their handlers see Checked false and return.
		/// </summary>
		private void radioButton_artemis6_CheckedChanged(object sender, EventArgs e)
		{
			if (radioButton_artemis6.Checked && radioButton_artemis6.Focused)
			{
				// Maximum is set before Minimum so the range collapses to 64 from either side,
				// because NumericUpDown moves the other bound when they cross. Value is then set
				// last and always lies in range; an out-of-range Value would throw.
				nud_artemis_w.Maximum = 64;
				nud_artemis_w.Minimum = 64;
				nud_artemis_w.Value = 64;

				nud_artemis_h.Maximum = 48;
				nud_artemis_h.Minimum = 48;
				nud_artemis_h.Value = 48;

				// The radio button holds focus here, so the width and height ValueChanged handlers
				// skip their work when Value is set above. Module_Size must therefore be copied
				// from the boxes in this handler.
				FrmMain.Module_Size.Width = Decimal.ToInt32(nud_artemis_w.Value);
				FrmMain.Module_Size.Height = Decimal.ToInt32(nud_artemis_h.Value);

				selectScanModule();
				Set_ScanMode(74);

				// Artemis stores height in units of 4 and width in units of 8, each minus one:
				// 48/4-1 = 11 and 64/8-1 = 7. Integer division drops any remainder.
				FrmMain.LED_Input_Array[FrmMain.Cur_LED_Input].LED_Height = (byte)(FrmMain.Module_Size.Height / 4 - 1);
				FrmMain.LED_Input_Array[FrmMain.Cur_LED_Input].LED_Width = (byte)(FrmMain.Module_Size.Width / 8 - 1);

				b_ModulSize_Changed = true;
				i_ModulSize_Time = Functions.Const_Changed_Delay;
			}
		}

		private void radioButton_athena24_CheckedChanged(object sender, EventArgs e)
		{
			// Same Focused guard as the Artemis handlers; only a user click on this button resizes
			// the module.
			if (radioButton_athena24.Checked && radioButton_athena24.Focused)
			{
				nud_athena_w.Maximum = 16;
				nud_athena_w.Minimum = 16;
				nud_athena_w.Value = 16;

				nud_athena_h.Maximum = 16;
				nud_athena_h.Minimum = 16;
				nud_athena_h.Value = 16;

				// Athena 16x16 stores height 16/8-1 = 1 and width 16/8-1 = 1, in the units of 8
				// that the Athena box handlers further down and Update_moduleSize use.
				selectScanModule();
				Set_ScanMode(80);
				FrmMain.Module_Size.Height = Decimal.ToInt32(nud_athena_h.Value);
				FrmMain.Module_Size.Width = Decimal.ToInt32(nud_athena_w.Value);
				FrmMain.LED_Input_Array[FrmMain.Cur_LED_Input].LED_Height = (byte)(FrmMain.Module_Size.Height / 8 - 1);
				FrmMain.LED_Input_Array[FrmMain.Cur_LED_Input].LED_Width = (byte)(FrmMain.Module_Size.Width / 8 - 1);

				b_ModulSize_Changed = true;
				i_ModulSize_Time = Functions.Const_Changed_Delay;
			}
		}

		/// <summary>
		/// Sets the same 16x16 size and stored values (1 and 1) as the 24 model; only the scan mode
		/// code, 81 instead of 80, differs.
		/// </summary>
		private void radioButton_athena40_CheckedChanged(object sender, EventArgs e)
		{
			if (radioButton_athena40.Checked && radioButton_athena40.Focused)
			{
				nud_athena_w.Maximum = 16;
				nud_athena_w.Minimum = 16;
				nud_athena_w.Value = 16;

				nud_athena_h.Maximum = 16;
				nud_athena_h.Minimum = 16;
				nud_athena_h.Value = 16;

				selectScanModule();
				Set_ScanMode(81);
				FrmMain.Module_Size.Height = Decimal.ToInt32(nud_athena_h.Value);
				FrmMain.Module_Size.Width = Decimal.ToInt32(nud_athena_w.Value);
				FrmMain.LED_Input_Array[FrmMain.Cur_LED_Input].LED_Height = (byte)(FrmMain.Module_Size.Height / 8 - 1);
				FrmMain.LED_Input_Array[FrmMain.Cur_LED_Input].LED_Width = (byte)(FrmMain.Module_Size.Width / 8 - 1);

				b_ModulSize_Changed = true;
				i_ModulSize_Time = Functions.Const_Changed_Delay;
			}
		}

		private void radioButton_artemis16a_CheckedChanged(object sender, EventArgs e)
		{
			if (radioButton_artemis16a.Checked && radioButton_artemis16a.Focused)
			{
				// Here Minimum is set before Maximum. If the old Maximum was below 20, raising
				// Minimum pulls Maximum up with it, so the range still ends as exactly 20.
				nud_artemis_h.Minimum = 20;
				nud_artemis_h.Maximum = 20;
				nud_artemis_h.Value = 20;

				nud_artemis_w.Minimum = 80;
				nud_artemis_w.Maximum = 80;
				nud_artemis_w.Value = 80;

				selectScanModule();
				Set_ScanMode(64);
				FrmMain.Module_Size.Height = Decimal.ToInt32(nud_artemis_h.Value);
				FrmMain.Module_Size.Width = Decimal.ToInt32(nud_artemis_w.Value);
				// Worked values: height 20/4-1 = 4 and width 80/8-1 = 9.
				FrmMain.LED_Input_Array[FrmMain.Cur_LED_Input].LED_Height = (byte)(FrmMain.Module_Size.Height / 4 - 1);
				FrmMain.LED_Input_Array[FrmMain.Cur_LED_Input].LED_Width = (byte)(FrmMain.Module_Size.Width / 8 - 1);

				b_ModulSize_Changed = true;
				i_ModulSize_Time = Functions.Const_Changed_Delay;
			}
		}

		/// <summary>
		/// Gives the same 80x20 size and stored values as artemis16a but passes scan mode 72
		/// instead of 64.
		/// </summary>
		private void radioButton_artemis16_CheckedChanged(object sender, EventArgs e)
		{
			if (radioButton_artemis16.Checked && radioButton_artemis16.Focused)
			{
				nud_artemis_h.Minimum = 20;
				nud_artemis_h.Maximum = 20;
				nud_artemis_h.Value = 20;

				nud_artemis_w.Minimum = 80;
				nud_artemis_w.Maximum = 80;
				nud_artemis_w.Value = 80;

				selectScanModule();
				Set_ScanMode(72);

				FrmMain.Module_Size.Height = Decimal.ToInt32(nud_artemis_h.Value);
				FrmMain.Module_Size.Width = Decimal.ToInt32(nud_artemis_w.Value);
				FrmMain.LED_Input_Array[FrmMain.Cur_LED_Input].LED_Height = (byte)(FrmMain.Module_Size.Height / 4 - 1);
				FrmMain.LED_Input_Array[FrmMain.Cur_LED_Input].LED_Width = (byte)(FrmMain.Module_Size.Width / 8 - 1);

				b_ModulSize_Changed = true;
				i_ModulSize_Time = Functions.Const_Changed_Delay;
			}
		}

		/// <summary>
		/// Height is fixed at 16 (16/4-1 = 3). The width range is 64 to 80 with step 16, so the
		/// arrows only give 64 or 80, which store 7 or 9.
		/// </summary>
		private void radioButton_artemis20_CheckedChanged(object sender, EventArgs e)
		{
			if (radioButton_artemis20.Checked && radioButton_artemis20.Focused)
			{
				nud_artemis_h.Minimum = 16;
				nud_artemis_h.Maximum = 16;
				nud_artemis_h.Value = 16;

				nud_artemis_w.Minimum = 64;
				// If an earlier model left Maximum below 64, setting Minimum to 64 first has
				// already raised Maximum to 64, so this line widens it to 80 without a conflict.
				nud_artemis_w.Maximum = 80;
				nud_artemis_w.Value = 64;
				nud_artemis_w.Increment = 16;

				selectScanModule();
				Set_ScanMode(64);
				FrmMain.Module_Size.Height = Decimal.ToInt32(nud_artemis_h.Value);
				FrmMain.Module_Size.Width = Decimal.ToInt32(nud_artemis_w.Value);
				FrmMain.LED_Input_Array[FrmMain.Cur_LED_Input].LED_Height = (byte)(FrmMain.Module_Size.Height / 4 - 1);
				FrmMain.LED_Input_Array[FrmMain.Cur_LED_Input].LED_Width = (byte)(FrmMain.Module_Size.Width / 8 - 1);

				b_ModulSize_Changed = true;
				i_ModulSize_Time = Functions.Const_Changed_Delay;
			}
		}

		/// <summary>
		/// A user edit of the Artemis width box. It reads the height already in Module_Size and
		/// recomputes both stored values, with height in units of 4. Example: width 72 and height
		/// 12 store 8 and 2.
		/// </summary>
		private void numericUpDown6_ValueChanged(object sender, EventArgs e)
		{
			if (nud_artemis_w.Focused)
			{
				FrmMain.Module_Size.Width = Decimal.ToInt32(nud_artemis_w.Value);
				FrmMain.LED_Input_Array[FrmMain.Cur_LED_Input].LED_Height = (byte)(FrmMain.Module_Size.Height / 4 - 1);
				FrmMain.LED_Input_Array[FrmMain.Cur_LED_Input].LED_Width = (byte)(FrmMain.Module_Size.Width / 8 - 1);

				b_ModulSize_Changed = true;
				i_ModulSize_Time = Functions.Const_Changed_Delay;
			}
		}

		private void numericUpDown5_ValueChanged(object sender, EventArgs e)
		{
			// The Focused test skips changes made by code, such as the model handlers setting
			// Value or Minimum.
			if (nud_artemis_h.Focused)
			{
				FrmMain.Module_Size.Height = Decimal.ToInt32(nud_artemis_h.Value);
				FrmMain.LED_Input_Array[FrmMain.Cur_LED_Input].LED_Height = (byte)(FrmMain.Module_Size.Height / 4 - 1);
				FrmMain.LED_Input_Array[FrmMain.Cur_LED_Input].LED_Width = (byte)(FrmMain.Module_Size.Width / 8 - 1);

				b_ModulSize_Changed = true;
				i_ModulSize_Time = Functions.Const_Changed_Delay;
			}
		}

		private void numericUpDown4_ValueChanged(object sender, EventArgs e)
		{
			// A user edit of the Athena width box. The height is taken from Module_Size as the
			// model handler or a height edit last left it.
			if (nud_athena_w.Focused)
			{
				FrmMain.Module_Size.Width = Decimal.ToInt32(nud_athena_w.Value);
				// Athena box edits use height/8-1, as the Athena radio handlers do.
				FrmMain.LED_Input_Array[FrmMain.Cur_LED_Input].LED_Height = (byte)(FrmMain.Module_Size.Height / 8 - 1);
				FrmMain.LED_Input_Array[FrmMain.Cur_LED_Input].LED_Width = (byte)(FrmMain.Module_Size.Width / 8 - 1);

				b_ModulSize_Changed = true;
				i_ModulSize_Time = Functions.Const_Changed_Delay;
			}
		}

		private void numericUpDown3_ValueChanged(object sender, EventArgs e)
		{
			if (nud_athena_h.Focused)
			{
				FrmMain.Module_Size.Height = Decimal.ToInt32(nud_athena_h.Value);
				FrmMain.LED_Input_Array[FrmMain.Cur_LED_Input].LED_Height = (byte)(FrmMain.Module_Size.Height / 8 - 1);
				FrmMain.LED_Input_Array[FrmMain.Cur_LED_Input].LED_Width = (byte)(FrmMain.Module_Size.Width / 8 - 1);

				b_ModulSize_Changed = true;
				i_ModulSize_Time = Functions.Const_Changed_Delay;
			}
		}

		/// <summary>
		/// Ares models only choose a scan mode. They do not touch the size boxes, Module_Size, or
		/// the change flag. Code 32 is used only when FrmMain.ElectricityPlus is exactly 1; any
		/// other value gives 0.
		/// </summary>
		private void radioButton_ares20_CheckedChanged(object sender, EventArgs e)
		{
			if (radioButton_ares20.Checked && radioButton_ares20.Focused)
			{
				selectScanModule();
				if (FrmMain.ElectricityPlus == 1)
				{
					Set_ScanMode(32);
				}
				else
				{
					Set_ScanMode(0);
				}
			}
		}

		/// <summary>
		/// Picks the same scan mode codes, under the same ElectricityPlus test, as the ares20
		/// handler.
		/// </summary>
		private void radioButton_ares25_CheckedChanged(object sender, EventArgs e)
		{
			if (radioButton_ares25.Checked && radioButton_ares25.Focused)
			{

				selectScanModule();
				if (FrmMain.ElectricityPlus == 1)
				{
					Set_ScanMode(32);
				}
				else
				{
					Set_ScanMode(0);
				}
			}
		}

		private void numericUpDown2_ValueChanged(object sender, EventArgs e)
		{
			// Ares box edits store both sides in units of 8. Example: 32x16 stores width 3 and
			// height 1.
			if (nud_ares_w.Focused)
			{
				FrmMain.Module_Size.Width = Decimal.ToInt32(nud_ares_w.Value);
				FrmMain.LED_Input_Array[FrmMain.Cur_LED_Input].LED_Height = (byte)(FrmMain.Module_Size.Height / 8 - 1);
				FrmMain.LED_Input_Array[FrmMain.Cur_LED_Input].LED_Width = (byte)(FrmMain.Module_Size.Width / 8 - 1);

				b_ModulSize_Changed = true;
				i_ModulSize_Time = Functions.Const_Changed_Delay;
			}
		}

		private void numericUpDown1_ValueChanged(object sender, EventArgs e)
		{
			if (nud_ares_h.Focused)
			{
				FrmMain.Module_Size.Height = Decimal.ToInt32(nud_ares_h.Value);
				FrmMain.LED_Input_Array[FrmMain.Cur_LED_Input].LED_Height = (byte)(FrmMain.Module_Size.Height / 8 - 1);
				FrmMain.LED_Input_Array[FrmMain.Cur_LED_Input].LED_Width = (byte)(FrmMain.Module_Size.Width / 8 - 1);

				b_ModulSize_Changed = true;
				i_ModulSize_Time = Functions.Const_Changed_Delay;
			}
		}

		/// <summary>
		/// Zeus models set the step and lower bound of the size boxes and leave the size itself
		/// alone. If the width box held 16, raising Minimum to 32 moves its Value to 32. Because
		/// that box is not focused, its handler does not copy the new value into Module_Size until
		/// the user edits the box.
		/// </summary>
		private void radioButton_zeus4_CheckedChanged(object sender, EventArgs e)
		{
			if (radioButton_zeus4.Checked && radioButton_zeus4.Focused)
			{
				selectScanModule();
				Set_ScanMode(22);
				nud_zeus_w.Increment = 32;
				nud_zeus_w.Minimum = 32;
				nud_zeus_h.Increment = 32;
				nud_zeus_h.Minimum = 32;
			}
		}

		/// <summary>
		/// Reads the four family buttons and unchecks every model button outside the checked
		/// family, so a model from another family cannot stay checked. Each cleared button fires
		/// its CheckedChanged. Those handlers return at once because the button is no longer
		/// checked, or, for artemis26, not focused. Model handlers call this before Set_ScanMode.
		/// </summary>
		private void selectScanModule()
		{
			// The Artemis branch leaves the Artemis buttons as they are; each family branch below
			// likewise leaves its own family's buttons alone.
			if (radioButton_artemis.Checked)
			{
				radioButton_zeus4.Checked = false;
				radioButton_zeus6.Checked = false;
				radioButton_zeus8.Checked = false;
				radioButton_zeus10d.Checked = false;
				radioButton1.Checked = false;
				RadioButtonF_Zeus16.Checked = false;
				radioButton_zeus20.Checked = false;
				radioButton_zeus32.Checked = false;
				rbt_zeus16_R2GB.Checked = false;
				rbt_zeus12.Checked = false;
				rbt_zeus12s.Checked = false;
				radioButton_zeus16.Checked = false;
				radioButton_zeus18168.Checked = false;
				radioButton_zeus181616.Checked = false;//zeus

				radioButton_ares20.Checked = false;
				radioButton_ares25.Checked = false;

				radioButton_athena24.Checked = false;//athena
				radioButton_athena40.Checked = false;//athena

				rbt_ares20_5030.Checked = false;

				radioButton_athena24.Checked = false;
				radioButton_athena40.Checked = false;
			}

			// The Ares branch also leaves rbt_ares20_5030 alone, along with ares20 and ares25.
			if (radioButton_ares.Checked)
			{
				radioButton_zeus4.Checked = false;
				radioButton_zeus6.Checked = false;
				radioButton_zeus8.Checked = false;
				radioButton_zeus10d.Checked = false;
				radioButton1.Checked = false;
				RadioButtonF_Zeus16.Checked = false;
				radioButton_zeus20.Checked = false;
				radioButton_zeus32.Checked = false;
				rbt_zeus16_R2GB.Checked = false;
				rbt_zeus12.Checked = false;
				rbt_zeus12s.Checked = false;
				radioButton_zeus16.Checked = false;
				radioButton_zeus18168.Checked = false;
				radioButton_zeus181616.Checked = false;//zeus

				radioButton_athena24.Checked = false;//athena
				radioButton_athena40.Checked = false;//athena

				radioButton_artemis6.Checked = false;
				radioButton_artemis16a.Checked = false;
				radioButton_artemis16.Checked = false;
				radioButton_artemis20.Checked = false;
				radioButton_artemis26.Checked = false;
				radioButton_artemis8.Checked = false;
			}

			if (radioButton_zeus.Checked)
			{
				radioButton_artemis6.Checked = false;
				radioButton_artemis16.Checked = false;
				radioButton_artemis16a.Checked = false;
				radioButton_artemis20.Checked = false;
				radioButton_artemis26.Checked = false;
				radioButton_artemis8.Checked = false;

				radioButton_ares20.Checked = false;
				radioButton_ares25.Checked = false;

				radioButton_athena24.Checked = false;//athena
				radioButton_athena40.Checked = false;//athena

				rbt_ares20_5030.Checked = false;

				radioButton_athena24.Checked = false;
				radioButton_athena40.Checked = false;
			}

			if (radioButton_athena.Checked)
			{
				radioButton_zeus4.Checked = false;
				radioButton_zeus6.Checked = false;
				radioButton_zeus8.Checked = false;
				radioButton_zeus10d.Checked = false;
				radioButton1.Checked = false;
				RadioButtonF_Zeus16.Checked = false;
				radioButton_zeus20.Checked = false;
				radioButton_zeus32.Checked = false;
				rbt_zeus16_R2GB.Checked = false;
				rbt_zeus12.Checked = false;
				rbt_zeus12s.Checked = false;
				radioButton_zeus16.Checked = false;
				radioButton_zeus18168.Checked = false;
				radioButton_zeus181616.Checked = false;//zeus

				radioButton_artemis6.Checked = false;
				radioButton_artemis16.Checked = false;
				radioButton_artemis16a.Checked = false;
				radioButton_artemis20.Checked = false;
				radioButton_artemis26.Checked = false;
				radioButton_artemis8.Checked = false;

				radioButton_ares20.Checked = false;
				radioButton_ares25.Checked = false;

				rbt_ares20_5030.Checked = false;
			}
		}

		/// <summary>
		/// Scan mode 18, with a width and height step and minimum of 16.
		/// </summary>
		private void radioButton_zeus6_CheckedChanged(object sender, EventArgs e)
		{
			if (radioButton_zeus6.Checked && radioButton_zeus6.Focused)
			{
				selectScanModule();
				Set_ScanMode(18);
				nud_zeus_w.Increment = 16;
				nud_zeus_w.Minimum = 16;
				nud_zeus_h.Increment = 16;
				nud_zeus_h.Minimum = 16;
			}
		}

		/// <summary>
		/// Uses mode 49 when FrmMain.ElectricityPlus is exactly 1 and 17 otherwise. Both choices
		/// set a step and minimum of 8.
		/// </summary>
		private void radioButton_zeus8_CheckedChanged(object sender, EventArgs e)
		{
			if (radioButton_zeus8.Checked && radioButton_zeus8.Focused)
			{
				selectScanModule();
				if (FrmMain.ElectricityPlus == 1)
				{
					Set_ScanMode(49);
				}
				else
				{
					Set_ScanMode(17);
				}
				nud_zeus_w.Increment = 8;
				nud_zeus_w.Minimum = 8;
				nud_zeus_h.Increment = 8;
				nud_zeus_h.Minimum = 8;
			}
		}

		/// <summary>
		/// Uses the same mode 17 as the zeus8 handler's default, but with a step and minimum of 16.
		/// </summary>
		private void radioButton_zeus10d_CheckedChanged(object sender, EventArgs e)
		{
			if (radioButton_zeus10d.Checked && radioButton_zeus10d.Focused)
			{
				selectScanModule();
				Set_ScanMode(17);
				nud_zeus_w.Increment = 16;
				nud_zeus_w.Minimum = 16;
				nud_zeus_h.Increment = 16;
				nud_zeus_h.Minimum = 16;
			}
		}

		private void radioButton_zeus20_CheckedChanged(object sender, EventArgs e)
		{
			if (radioButton_zeus20.Checked && radioButton_zeus20.Focused)
			{
				selectScanModule();
				Set_ScanMode(0);
				nud_zeus_w.Increment = 8;
				nud_zeus_w.Minimum = 8;
				nud_zeus_h.Increment = 8;
				nud_zeus_h.Minimum = 8;
			}
		}

		private void radioButton_zeus32_CheckedChanged(object sender, EventArgs e)
		{
			if (radioButton_zeus32.Checked && radioButton_zeus32.Focused)
			{
				selectScanModule();
				Set_ScanMode(0);
				nud_zeus_w.Increment = 8;
				nud_zeus_w.Minimum = 8;
				nud_zeus_h.Increment = 8;
				nud_zeus_h.Minimum = 8;
			}
		}

		/// <summary>
		/// The ElectricityPlus choice is between 32 and 0, the same pair used by ares20, ares25 and
		/// zeus18168.
		/// </summary>
		private void radioButton_zeus16_CheckedChanged(object sender, EventArgs e)
		{
			if (radioButton_zeus16.Checked && radioButton_zeus16.Focused)
			{
				selectScanModule();
				if (FrmMain.ElectricityPlus == 1)
				{
					Set_ScanMode(32);
				}
				else
				{
					Set_ScanMode(0);
				}
				nud_zeus_w.Increment = 8;
				nud_zeus_w.Minimum = 8;
				nud_zeus_h.Increment = 8;
				nud_zeus_h.Minimum = 8;
			}
		}

		private void radioButton_zeus18168_CheckedChanged(object sender, EventArgs e)
		{
			if (radioButton_zeus18168.Checked && radioButton_zeus18168.Focused)
			{
				selectScanModule();
				if (FrmMain.ElectricityPlus == 1)
				{
					Set_ScanMode(32);
				}
				else
				{
					Set_ScanMode(0);
				}
				nud_zeus_w.Increment = 8;
				nud_zeus_w.Minimum = 8;
				nud_zeus_h.Increment = 8;
				nud_zeus_h.Minimum = 8;
			}
		}

		/// <summary>
		/// Uses mode 36 when ElectricityPlus is 1 and 4 otherwise, with a step and minimum of 8.
		/// </summary>
		private void radioButton_zeus181616_CheckedChanged(object sender, EventArgs e)
		{
			if (radioButton_zeus181616.Checked && radioButton_zeus181616.Focused)
			{
				selectScanModule();
				if (FrmMain.ElectricityPlus == 1)
				{
					Set_ScanMode(36);
				}
				else
				{
					Set_ScanMode(4);
				}
				nud_zeus_w.Increment = 8;
				nud_zeus_w.Minimum = 8;
				nud_zeus_h.Increment = 8;
				nud_zeus_h.Minimum = 8;
			}
		}

		private void numericUpDown8_ValueChanged(object sender, EventArgs e)
		{
			// A user edit of the Zeus width box, stored in units of 8 on both sides. The Zeus
			// minimum of 8 gives the smallest stored value, 8/8-1 = 0.
			if (nud_zeus_w.Focused)
			{
				FrmMain.Module_Size.Width = Decimal.ToInt32(nud_zeus_w.Value);
				FrmMain.LED_Input_Array[FrmMain.Cur_LED_Input].LED_Height = (byte)(FrmMain.Module_Size.Height / 8 - 1);
				FrmMain.LED_Input_Array[FrmMain.Cur_LED_Input].LED_Width = (byte)(FrmMain.Module_Size.Width / 8 - 1);

				b_ModulSize_Changed = true;
				i_ModulSize_Time = Functions.Const_Changed_Delay;
			}
		}

		private void numericUpDown7_ValueChanged(object sender, EventArgs e)
		{
			// Recomputes width from the Module_Size already held together with the new height, so
			// both stored values stay consistent.
			if (nud_zeus_h.Focused)
			{
				FrmMain.Module_Size.Height = Decimal.ToInt32(nud_zeus_h.Value);
				FrmMain.LED_Input_Array[FrmMain.Cur_LED_Input].LED_Height = (byte)(FrmMain.Module_Size.Height / 8 - 1);
				FrmMain.LED_Input_Array[FrmMain.Cur_LED_Input].LED_Width = (byte)(FrmMain.Module_Size.Width / 8 - 1);

				b_ModulSize_Changed = true;
				i_ModulSize_Time = Functions.Const_Changed_Delay;
			}
		}

		/// <summary>
		/// A Zeus-box model with scan mode 16 and a step and minimum of 16.
		/// </summary>
		private void radioButton1_CheckedChanged(object sender, EventArgs e)
		{
			if (radioButton1.Checked && radioButton1.Focused)
			{
				selectScanModule();
				Set_ScanMode(16);
				nud_zeus_w.Increment = 16;
				nud_zeus_w.Minimum = 16;
				nud_zeus_h.Increment = 16;
				nud_zeus_h.Minimum = 16;
			}
		}

		private void RadioButtonF_Zeus16_CheckedChanged(object sender, EventArgs e)
		{
			if (RadioButtonF_Zeus16.Checked && RadioButtonF_Zeus16.Focused)
			{
				selectScanModule();
				Set_ScanMode(0);
				nud_zeus_w.Increment = 8;
				nud_zeus_w.Minimum = 8;
				nud_zeus_h.Increment = 8;
				nud_zeus_h.Minimum = 8;
			}
		}

		/// <summary>
		/// An Ares-box model that always passes mode 1, without the ElectricityPlus test and
		/// without touching any size box.
		/// </summary>
		private void rbt_ares20_5030_CheckedChanged(object sender, EventArgs e)
		{
			if (rbt_ares20_5030.Checked && rbt_ares20_5030.Focused)
			{
				selectScanModule();
				Set_ScanMode(1);
			}
		}

		/// <summary>
		/// Scan mode 9, with the usual Zeus step and minimum of 8.
		/// </summary>
		private void rbt_zeus16_R2GB_CheckedChanged(object sender, EventArgs e)
		{
			if (rbt_zeus16_R2GB.Checked && rbt_zeus16_R2GB.Focused)
			{
				selectScanModule();
				Set_ScanMode(9);
				nud_zeus_w.Increment = 8;
				nud_zeus_w.Minimum = 8;
				nud_zeus_h.Increment = 8;
				nud_zeus_h.Minimum = 8;
			}
		}

		private void rbt_zeus12_CheckedChanged(object sender, EventArgs e)
		{
			if (rbt_zeus12.Checked && rbt_zeus12.Focused)
			{
				selectScanModule();
				Set_ScanMode(17);
				nud_zeus_w.Increment = 8;
				nud_zeus_w.Minimum = 8;
				nud_zeus_h.Increment = 8;
				nud_zeus_h.Minimum = 8;
			}
		}

		/// <summary>
		/// Scan mode 2; rbt_zeus12 in contrast uses 17, and both use a step and minimum of 8.
		/// </summary>
		private void rbt_zeus12s_CheckedChanged(object sender, EventArgs e)
		{
			if (rbt_zeus12s.Checked && rbt_zeus12s.Focused)
			{
				selectScanModule();
				Set_ScanMode(2);
				nud_zeus_w.Increment = 8;
				nud_zeus_w.Minimum = 8;
				nud_zeus_h.Increment = 8;
				nud_zeus_h.Minimum = 8;
			}
		}

		private void radioButton_artemis26_CheckedChanged(object sender, EventArgs e)
		{
			// This handler tests only Focused, not Checked, so it also runs when the button is
			// being unchecked while focused. The width's Maximum, which the fixed-size models
			// narrow (to 64 or 48), goes back to the box's full range, so that the Value of 72 lies
			// within it. The stored result is height 12/4-1 = 2 and width 72/8-1 = 8.
			if (radioButton_artemis26.Focused)
			{
				nud_artemis_h.Increment = 12;
				nud_artemis_h.Minimum = 12;
				nud_artemis_h.Value = 12;

				nud_artemis_w.Increment = 12;
				nud_artemis_w.Minimum = 12;
				nud_artemis_w.Maximum = 256;
				nud_artemis_w.Value = 72;

				selectScanModule();
				Set_ScanMode(64);
				FrmMain.Module_Size.Height = Decimal.ToInt32(nud_artemis_h.Value);
				FrmMain.Module_Size.Width = Decimal.ToInt32(nud_artemis_w.Value);
				FrmMain.LED_Input_Array[FrmMain.Cur_LED_Input].LED_Height = (byte)(FrmMain.Module_Size.Height / 4 - 1);
				FrmMain.LED_Input_Array[FrmMain.Cur_LED_Input].LED_Width = (byte)(FrmMain.Module_Size.Width / 8 - 1);

				b_ModulSize_Changed = true;
				i_ModulSize_Time = Functions.Const_Changed_Delay;
			}
		}

		/// <summary>
		/// Worked values: height 36/4-1 = 8 and width 48/8-1 = 5. The scan mode code is 73.
		/// </summary>
		private void radioButton_artemis8_CheckedChanged(object sender, EventArgs e)
		{
			if (radioButton_artemis8.Checked && radioButton_artemis8.Focused)
			{
				nud_artemis_h.Minimum = 36;
				nud_artemis_h.Maximum = 36;
				nud_artemis_h.Value = 36;

				nud_artemis_w.Minimum = 48;
				nud_artemis_w.Maximum = 48;
				nud_artemis_w.Value = 48;

				selectScanModule();
				Set_ScanMode(73);
				FrmMain.Module_Size.Height = Decimal.ToInt32(nud_artemis_h.Value);
				FrmMain.Module_Size.Width = Decimal.ToInt32(nud_artemis_w.Value);
				FrmMain.LED_Input_Array[FrmMain.Cur_LED_Input].LED_Height = (byte)(FrmMain.Module_Size.Height / 4 - 1);
				FrmMain.LED_Input_Array[FrmMain.Cur_LED_Input].LED_Width = (byte)(FrmMain.Module_Size.Width / 8 - 1);

				b_ModulSize_Changed = true;
				i_ModulSize_Time = Functions.Const_Changed_Delay;
			}
		}
	}
}
