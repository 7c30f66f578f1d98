/*
 * Fills the balance-family combo box with one ObjectCollection per balance family. Each entry
 * pairs a display name with the label and editor controls that go with that family, the units it
 * offers and, for most families, one or more shared item lists. Once the list is built, Settings
 * is reset, three editors are disabled, the first family is selected, the tare tabs are toggled,
 * and then the family stored in Settings is selected. Settings.BalanceFamily is used as a position
 * in this list, so the order of the Add calls decides which family a stored value means.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PRIRONOR.Lars.Core.Tests.USP41MinWeigh;
using PRIRONOR.DevicePackage.DataTypes;
using System.Linq.Expressions;
using System.Diagnostics.CodeAnalysis;

namespace LARSII.Modules
{
	public partial class USP41TareSettings : LarsModuleBase
	{
		/// <summary>
		/// Appends fourteen entries at positions 0 to 13 in the order written. Add only appends and
		/// nothing here clears the list first, so running this a second time would leave each
		/// family in the list twice and move every position after the first run.
		/// </summary>
		void InitializeBalanceFamilyOnline()
		{
			// Position 0, the entry that the SelectedIndex = 0 step below picks. The first array
			// holds the label and editor pairs for this family. The second holds its units. The
			// remaining arguments are the item lists for its sub-settings.
			comboBoxEditBalanceFamily.Properties.Items.Add(new ObjectCollection("AX SW-Vers >= 2.0",
				new BaseControl[] { labelBalanceFamily, comboBoxEditBalanceFamily, labelUnit, comboBoxEditUnit, labelWeighingMode, comboBoxEditWeighingMode, labelEnvironment, comboBoxEditEnvironment, labelValueRelease, comboBoxEditValueRelease, labelAutoZero, comboBoxEditAutoZero, labelReadability, comboBoxEditReadability, labelNotes, memoEditNotes },
				new[] { Unit.Gram, Unit.Kilogram, Unit.Ton, Unit.Milligram, Unit.Microgram, Unit.Carat, Unit.Newton, Unit.Pound, Unit.Ounce, Unit.TroyOunce, Unit.Grain, Unit.PennyWeight, Unit.Momme, Unit.Mesghal, Unit.HongKongTael, Unit.SingaporeTael, Unit.TaiwanTael, Unit.Tical, Unit.CM, Unit.M },
				autoZeroItems1,
				environmentItems1,
				weighingModeItems1));

			// Families pick a numbered variant of each shared item list. This one and the AX entry
			// both take autoZeroItems1, while AB-S/PB-S takes autoZeroItems2.
			comboBoxEditBalanceFamily.Properties.Items.Add(new ObjectCollection("AT/MT/UMT",
				new BaseControl[] { labelBalanceFamily, comboBoxEditBalanceFamily, labelUnit, comboBoxEditUnit, labelWeighingProcess, comboBoxEditWeighingProcess, labelVibrationAdapter, comboBoxEditVibrationAdapter, labelASD, comboBoxEditASD , labelAutoZero, comboBoxEditAutoZero, labelReadabilityFine, comboBoxEditReadabilityFine, labelNotes, memoEditNotes },
				new[] { Unit.Gram, Unit.Milligram, Unit.Microgram, Unit.Ounce, Unit.TroyOunce, Unit.HongKongTael, Unit.SingaporeTael, Unit.TaiwanTael, Unit.Grain, Unit.PennyWeight, Unit.Carat, Unit.CM, Unit.Momme },
				asdItems1,
				weighingProcessItems1,
				autoZeroItems1));

			// Offers Unit.Gram as its only unit, so the unit choice for this family has one
			// option. Its ASD list, asdItems2, is shared with AM/PM.
			comboBoxEditBalanceFamily.Properties.Items.Add(new ObjectCollection("AJ/PJ",
				new BaseControl[] { labelBalanceFamily, comboBoxEditBalanceFamily, labelUnit, comboBoxEditUnit, labelIntegrationTime, comboBoxEditIntegrationTime, labelASD, comboBoxEditASD, labelNotes, memoEditNotes },
				new[] { Unit.Gram },
				asdItems2));

			// Passes only controls and units, with no trailing item lists. Its controls add just
			// the vibration adapter pair to the unit and notes pairs.
			comboBoxEditBalanceFamily.Properties.Items.Add(new ObjectCollection("AB/PB",
				new BaseControl[] { labelBalanceFamily, comboBoxEditBalanceFamily, labelUnit, comboBoxEditUnit, labelVibrationAdapter, comboBoxEditVibrationAdapter, labelNotes, memoEditNotes },
				new[] { Unit.Gram, Unit.Kilogram, Unit.Pound, Unit.Ounce, Unit.TroyOunce, Unit.Grain, Unit.PennyWeight, Unit.Carat, Unit.Momme, Unit.M, Unit.HongKongTael, Unit.SingaporeTael, Unit.TaiwanTael }));

			// Uses asdItems3 and rangeItems1, while AG/PG-S takes rangeItems2. This is the other
			// entry that carries the range label and editor.
			comboBoxEditBalanceFamily.Properties.Items.Add(new ObjectCollection("AE",
				new BaseControl[] { labelBalanceFamily, comboBoxEditBalanceFamily, labelUnit, comboBoxEditUnit, labelIntegrationTime, comboBoxEditIntegrationTime , labelASD, comboBoxEditASD, labelRange, comboBoxEditRange, labelNotes, memoEditNotes },
				new[] { Unit.Gram },
				asdItems3,
				rangeItems1));

			// Has the longest control array of all entries. It is the only entry that uses
			// Unit.Tael, Unit.K, the readability D editor and the delta display editor.
			comboBoxEditBalanceFamily.Properties.Items.Add(new ObjectCollection("AM/PM",
				new BaseControl[] { labelBalanceFamily, comboBoxEditBalanceFamily, labelUnit, comboBoxEditUnit, labelWeighingProcess, comboBoxEditWeighingProcess, labelVibrationAdapter, comboBoxEditVibrationAdapter, labelASD, comboBoxEditASD, labelAutoZero, comboBoxEditAutoZero, labelReadabilityD, comboBoxEditReadabilityD, labelDeltaDisplayDD, comboBoxEditDeltaDisplayDD, labelNotes, memoEditNotes },
				new[] { Unit.Gram, Unit.Kilogram, Unit.Pound, Unit.Ounce, Unit.TroyOunce, Unit.Grain, Unit.Tael, Unit.PennyWeight, Unit.Carat, Unit.CM, Unit.K },
				asdItems2,
				weighingProcessItems1,
				autoZeroItems1));

			// Uses the second variants of the weighing process and auto zero lists, where most
			// other families take the first.
			comboBoxEditBalanceFamily.Properties.Items.Add(new ObjectCollection("AB-S/PB-S",
				new BaseControl[] { labelBalanceFamily, comboBoxEditBalanceFamily, labelUnit, comboBoxEditUnit, labelWeighingProcess, comboBoxEditWeighingProcess, labelAutoZero, comboBoxEditAutoZero, labelNotes, memoEditNotes },
				new[] { Unit.Gram, Unit.Kilogram, Unit.Milligram, Unit.Ounce, Unit.TroyOunce, Unit.HongKongTael, Unit.SingaporeTael, Unit.TaiwanTael, Unit.Grain, Unit.PennyWeight, Unit.Carat, Unit.Pound, Unit.Momme, Unit.CL, Unit.M },
				weighingProcessItems2,
				autoZeroItems2));

			// Passes four item lists, more than any other entry. It is the only family that
			// combines the repeatability pair with the range pair.
			comboBoxEditBalanceFamily.Properties.Items.Add(new ObjectCollection("AG/PG-S",
				new BaseControl[] { labelBalanceFamily, comboBoxEditBalanceFamily, labelUnit, comboBoxEditUnit, labelWeighingProcess, comboBoxEditWeighingProcess, labelVibrationAdapter, comboBoxEditVibrationAdapter, labelRepeatability, comboBoxEditRepeatability, labelAutoZero, comboBoxEditAutoZero, labelRange, comboBoxEditRange, labelNotes, memoEditNotes },
				new[] { Unit.Gram, Unit.Milligram, Unit.Kilogram, Unit.Pound, Unit.Ounce, Unit.TroyOunce, Unit.HongKongTael, Unit.SingaporeTael, Unit.TaiwanTael, Unit.Grain, Unit.PennyWeight, Unit.Carat, Unit.Momme, Unit.M },
				weighingProcessItems1,
				autoZeroItems1,
				rangeItems2,
				repeatabilityItems1));

			// Shares weighingProcessItems1 and autoZeroItems1 with AG/PG-S, but uses
			// repeatabilityItems2 where AG/PG-S takes repeatabilityItems1.
			comboBoxEditBalanceFamily.Properties.Items.Add(new ObjectCollection("PR/SR",
				new BaseControl[] { labelBalanceFamily, comboBoxEditBalanceFamily, labelUnit, comboBoxEditUnit, labelWeighingProcess, comboBoxEditWeighingProcess, labelVibrationAdapter, comboBoxEditVibrationAdapter, labelRepeatability, comboBoxEditRepeatability, labelAutoZero, comboBoxEditAutoZero, labelNotes, memoEditNotes },
				new[] { Unit.Gram, Unit.Kilogram, Unit.Milligram, Unit.Ounce, Unit.TroyOunce, Unit.HongKongTael, Unit.SingaporeTael, Unit.TaiwanTael, Unit.Grain, Unit.PennyWeight, Unit.Carat, Unit.Momme, Unit.Pound, Unit.Mesghal },
				weighingProcessItems1,
				autoZeroItems1,
				repeatabilityItems2));

			// Uses environmentItems2, which it shares with MS-TS/ML-T/ME-T. The AX and XS/XP
			// entries use environmentItems1.
			comboBoxEditBalanceFamily.Properties.Items.Add(new ObjectCollection("MP/MS/ML",
				new BaseControl[] { labelBalanceFamily, comboBoxEditBalanceFamily, labelUnit, comboBoxEditUnit, labelEnvironment, comboBoxEditEnvironment, labelAutoZero, comboBoxEditAutoZero, labelNotes, memoEditNotes },
				new[] { Unit.Gram, Unit.Kilogram, Unit.Milligram, Unit.Ounce, Unit.TroyOunce, Unit.HongKongTael, Unit.SingaporeTael, Unit.TaiwanTael, Unit.Grain, Unit.PennyWeight, Unit.Carat, Unit.Momme, Unit.Pound, Unit.Mesghal, Unit.Tola, Unit.Baht },
				autoZeroItems1,
				environmentItems2));

			// Holds position 10. Apart from its name it matches the entry after it in controls,
			// units and lists, including weighingModeItems2.
			comboBoxEditBalanceFamily.Properties.Items.Add(new ObjectCollection("XS/XP Analytical",
				new BaseControl[] { labelBalanceFamily, comboBoxEditBalanceFamily, labelUnit, comboBoxEditUnit, labelWeighingMode, comboBoxEditWeighingMode, labelEnvironment, comboBoxEditEnvironment, labelValueRelease, comboBoxEditValueRelease, labelAutoZero, comboBoxEditAutoZero, labelReadability, comboBoxEditReadability, labelNotes, memoEditNotes },
				new[] { Unit.Gram, Unit.Kilogram, Unit.Ton, Unit.Milligram, Unit.Microgram, Unit.Carat, Unit.Newton, Unit.Pound, Unit.Ounce, Unit.TroyOunce, Unit.Grain, Unit.PennyWeight, Unit.Momme, Unit.Mesghal, Unit.HongKongTael, Unit.SingaporeTael, Unit.TaiwanTael, Unit.Tical, Unit.CM, Unit.M, Unit.Baht, Unit.Tola },
				autoZeroItems1,
				environmentItems1,
				weighingModeItems2));

			// Holds position 11. A stored BalanceFamily of 10 or 11 picks the same controls and
			// units, and differs only in the name shown.
			comboBoxEditBalanceFamily.Properties.Items.Add(new ObjectCollection("XS/XP Precision",
				new BaseControl[] { labelBalanceFamily, comboBoxEditBalanceFamily, labelUnit, comboBoxEditUnit, labelWeighingMode, comboBoxEditWeighingMode, labelEnvironment, comboBoxEditEnvironment, labelValueRelease, comboBoxEditValueRelease, labelAutoZero, comboBoxEditAutoZero, labelReadability, comboBoxEditReadability, labelNotes, memoEditNotes },
				new[] { Unit.Gram, Unit.Kilogram, Unit.Ton, Unit.Milligram, Unit.Microgram, Unit.Carat, Unit.Newton, Unit.Pound, Unit.Ounce, Unit.TroyOunce, Unit.Grain, Unit.PennyWeight, Unit.Momme, Unit.Mesghal, Unit.HongKongTael, Unit.SingaporeTael, Unit.TaiwanTael, Unit.Tical, Unit.CM, Unit.M, Unit.Baht, Unit.Tola },
				autoZeroItems1,
				environmentItems1,
				weighingModeItems2));

			comboBoxEditBalanceFamily.Properties.Items.Add(new ObjectCollection("MS-TS/ML-T/ME-T",
				new BaseControl[] { labelUnit, comboBoxEditUnit, labelWeighingMode, comboBoxEditWeighingMode, labelEnvironment, comboBoxEditEnvironment, labelValueRelease, comboBoxEditValueRelease, labelAutoZero, comboBoxEditAutoZero, labelNotes, memoEditNotes },
				new[] { Unit.Gram, Unit.Kilogram, Unit.Ton, Unit.Milligram, Unit.Microgram, Unit.Carat, Unit.Newton, Unit.Pound, Unit.Ounce, Unit.TroyOunce, Unit.Grain, Unit.PennyWeight, Unit.Momme, Unit.Mesghal, Unit.HongKongTael, Unit.SingaporeTael, Unit.TaiwanTael, Unit.Tical, Unit.CM, Unit.M, Unit.Baht, Unit.Tola },
				autoZeroItems1,
				environmentItems2,
				weighingModeItems3));

			// The last entry, at position 13. It shows only the family, unit and notes pairs and
			// passes no item lists.
			comboBoxEditBalanceFamily.Properties.Items.Add(new ObjectCollection("Any type",
				  new BaseControl[] { labelBalanceFamily, comboBoxEditBalanceFamily, labelUnit, comboBoxEditUnit, labelNotes, memoEditNotes },
				  new[] { Unit.Gram, Unit.Kilogram, Unit.Ton, Unit.Milligram, Unit.Microgram, Unit.Carat, Unit.Newton, Unit.Pound, Unit.Ounce, Unit.TroyOunce, Unit.Grain, Unit.PennyWeight, Unit.Momme, Unit.Mesghal, Unit.HongKongTael, Unit.SingaporeTael, Unit.TaiwanTael, Unit.Tical, Unit.CM, Unit.M, Unit.Baht, Unit.Tola }));

			// Runs only after all fourteen entries exist, because the selection step below uses
			// Settings.BalanceFamily to index this filled list.
			Settings.Reset();

			// Disables the expansion factor, relative error and test cycle editors before any
			// family is selected. Nothing in this method turns them back on.
			comboBoxEditExpansionFactor.Enabled = false;
			comboBoxEditRelativeError.Enabled = false;
			comboBoxEditTestCycles.Enabled = false;

			// Selecting position 0 first means ToggleTareTabsState runs with a family already
			// selected. The stored family is applied only after that, by indexing Items with
			// Settings.BalanceFamily, which must therefore lie in 0 to 13.
			comboBoxEditBalanceFamily.SelectedIndex = 0;
			ToggleTareTabsState();

			// Now we can use our Settings (do not swap these lines!)
			comboBoxEditBalanceFamily.SelectedItem = comboBoxEditBalanceFamily.Properties.Items[Settings.BalanceFamily];
		}
	}
}
