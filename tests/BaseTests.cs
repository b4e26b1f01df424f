/*
 * Checks small framework pieces on their own: enum parameters with defaults and a visible value
 * list, parsing enums by name, invariant text round-trips of numeric values, the component
 * loader's failure path and licence selection when no licence is offered. Each test builds its own
 * objects; only the licence test uses the shared feature manager instance.
 */
using TelbeRen.ValiFrame.Base;
using TelbeRen.ValiFrame.Instruments;
using Xunit;

// Forms and the framework's static state are shared, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	public class BaseTests
	{
		[Fact]
		public void EnumKeepsItsDefaultAndOffersOnlyTheVisibleValues()
		{
			var mode = new VFEnum<TerminationModeE>("mode", TerminationModeE.V50);
			// Counts ValueChanged events; a count of 2 only holds if setting the same value twice
			// and SetVisibleEnumValues raise nothing.
			int changes = 0;
			mode.ValueChanged += (s, e) => changes++;

			mode.Value = TerminationModeE.floating;
			mode.Value = TerminationModeE.floating;
			mode.SetVisibleEnumValues(new[] { TerminationModeE.unterminated, TerminationModeE.floating });
			mode.SetToDefault();

			Assert.Equal(2, changes);
			Assert.Equal(TerminationModeE.V50, mode.Value);
			Assert.Equal("unterminated,floating", string.Join(",", mode.VisibleValues));

			// SetValueAndDefault moves the default too, so the later SetToDefault returns to
			// unterminated, not V50.
			mode.SetValueAndDefault(TerminationModeE.unterminated);
			mode.Value = TerminationModeE.floating;
			mode.SetToDefault();
			Assert.Equal(TerminationModeE.unterminated, mode.Value);
		}

		[Theory]
		[InlineData("RefClock", true)]
		[InlineData("Data3", true)]
		[InlineData("Data", false)]
		[InlineData("3", false)]
		public void TryParseEnumTakesOnlyNames(string text, bool parses)
		{
			// Only whole member names may parse; a bare number such as "3" must fail, unlike plain
			// Enum.TryParse.
			Assert.Equal(parses, VFUtilities.TryParseEnum(text, out FrameGeneratorChannel _));
		}

		[Fact]
		public void ParameterTextRoundTripsInvariant()
		{
			var value = new VFValue("rate", 8.5e9, UnitType.bps);
			var copy = new VFValue("rate", 0, UnitType.bps) { Text = value.Text };
			Assert.Equal(8.5e9, copy.Value);
		}

		[Theory]
		[InlineData("NoSuchModule.dll")]
		[InlineData("Tests.dll")]
		public void LoaderFailsForAMissingFileOrAFileWithoutModule(string dllFileName)
		{
			Assert.False(new VFComponentLoader().Load(dllFileName, out VFComponent component));
			Assert.Null(component);
		}

		[Fact]
		public void LicenceServiceOffersNothingSoNoLicenceIsSelected()
		{
			// With no licence offered there is nothing to select, so SelectedLicense must stay
			// null.
			VFFeatureManager.Instance.ShowLicenseSelectionDialogIfNecessary();
			Assert.Null(VFFeatureManager.Instance.SelectedLicense);
		}
	}
}
