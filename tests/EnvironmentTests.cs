/*
 * Tests DACS image effects, flood fill, print limits, settings and language against the program's
 * live static state. Layer reads one of Node's private static TextureImage fields by name through
 * reflection. SetSetting writes or deletes a value under the DACS registry key directly, without
 * going through PersistentData. Paint fixes a known 1024 x 768 picture, so the effect tests can
 * assert exact texels. The assembly attribute turns off parallel runs, because all these test
 * classes share Node's static layers and the same registry key.
 */
using System;
using System.Reflection;
using Microsoft.Win32;
using Xunit;

using DACS.Images;
using DACS.Nodes;
using DACSEnvironment;
using ZenneVio.ImageProcessors;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DACS.Tests
{
	// The rules the classes DACS's scene graph rests on hold, through the code that calls them.
	public class EnvironmentTests
	{
		public static TextureImage Layer(string name)
		{
			// A misspelled or renamed field makes GetField return null, and the GetValue call then
			// throws NullReferenceException.
			return (TextureImage)typeof(Node).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
		}

		public static void SetSetting(string name, string value)
		{
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(DACSRegistry.DACS_REGISTRY_KEY))
			{
				if (value == null)
					key.DeleteValue(name, false);
				else
					key.SetValue(name, value);
			}
		}

		// Background white with a black square in the middle; foreground empty but for one red texel.
		private static void Paint()
		{
			uint[,] b = Layer("m_currBackground").LockSurface();
			for (int y = 0; y < 768; y++)
				for (int x = 0; x < 1024; x++)
					b[y, x] = (x >= 462 && x < 562 && y >= 334 && y < 434) ? 0xff000000 : 0xffffffff;
			Layer("m_currBackground").UnlockSurface();
			uint[,] f = Layer("m_currForeground").LockSurface();
			for (int y = 0; y < 768; y++)
				for (int x = 0; x < 1024; x++)
					f[y, x] = VideoCardAware.m_CLEAR_FOREGROUND_COLOR;
			// Indexed [y, x], this is the texel at x = 10, y = 10.
			f[10, 10] = 0xffff0000;
			Layer("m_currForeground").UnlockSurface();
		}

		private static uint Texel(string layer, int x, int y)
		{
			uint t = Layer(layer).LockSurface()[y, x];
			Layer(layer).UnlockSurface();
			return t;
		}

		[Fact]
		public void NegativeInvertsColoursAndKeepsAlpha()
		{
			Program.Started();
			Paint();
			Node.ProcessImage(4);
			// The negative turns white black and the black square white, and the red texel
			// 0xffff0000 becomes 0xff00ffff: the colour bits are inverted and alpha stays 0xff.
			Assert.Equal(0xff000000u, Texel("m_currBackground", 0, 0));
			Assert.Equal(0xffffffffu, Texel("m_currBackground", 512, 384));
			Assert.Equal(0xff00ffffu, Texel("m_currForeground", 10, 10));
			// A texel left at the clear foreground colour must still have alpha 0 after the
			// effect.
			Assert.Equal(0u, Texel("m_currForeground", 20, 20) >> 24);
		}

		[Fact]
		public void EdgeDetectionMarksOnlyTheSquaresBorder()
		{
			Program.Started();
			Paint();
			Node.ProcessImage(5);
			// (462, 384) lies on the square's left edge and stays black; (512, 384), inside the
			// square, and (100, 100), far outside it, both end up white.
			Assert.Equal(0xff000000u, Texel("m_currBackground", 462, 384));
			Assert.Equal(0xffffffffu, Texel("m_currBackground", 512, 384));
			Assert.Equal(0xffffffffu, Texel("m_currBackground", 100, 100));
		}

		[Fact]
		public void WarpsMoveTheMiddleAndLeaveTheCornerBackground()
		{
			Program.Started();
			foreach (int effect in new int[] { 0, 1, 2, 3, 6, 7 })
			{
				Paint();
				// A clone is taken so the before image does not depend on whether LockSurface
				// hands out the same array again.
				uint[,] before = (uint[,])Layer("m_currBackground").LockSurface().Clone();
				Layer("m_currBackground").UnlockSurface();
				Node.ProcessImage(effect);
				uint[,] after = Layer("m_currBackground").LockSurface();
				int changed = 0;
				// The compared window, x 400 to 623 and y 300 to 467, covers the square with a
				// margin of 62 texels on each side horizontally and 34 vertically.
				for (int y = 300; y < 468; y++)
					for (int x = 400; x < 624; x++)
						if (after[y, x] != before[y, x])
							changed++;
				Layer("m_currBackground").UnlockSurface();
				Assert.True(changed > 0, "effect " + effect + " changed nothing");
				Assert.Equal(0xffu, Texel("m_currBackground", 2, 2) >> 24);
			}
		}

		[Fact]
		public void FloodFillStopsAtBorders()
		{
			Program.Started();
			// Both arrays are [row, column]; the wall fills column 10 of every row, splitting the
			// grid.
			uint[,] source = new uint[20, 20];
			uint[,] target = new uint[20, 20];
			for (int i = 0; i < 20; i++)
				source[i, 10] = 0xff000000;			// a wall down column 10
			TextureImage medium = new TextureImage(8, 8);
			medium.ClearSurface(0xff00ff00);
			new ImageFillProcessor(3, 3, medium).Process(source, target);
			// The fill started at (3, 3) reaches every texel left of the wall, down to row 19,
			// column 9, with the medium's colour, but not the wall or the texels beyond it; the
			// source grid itself is left untouched.
			Assert.Equal(0xff00ff00u, target[0, 0]);
			Assert.Equal(0xff00ff00u, target[19, 9]);
			Assert.Equal(0u, target[5, 10]);
			Assert.Equal(0u, target[5, 11]);
			Assert.Equal(0u, source[3, 3]);
			// a click outside the canvas fills nothing
			target = new uint[20, 20];
			// A start point 30 lies outside the 20 x 20 grid, so nothing is filled.
			new ImageFillProcessor(30, 3, medium).Process(source, target);
			Assert.Equal(0u, target[0, 0]);
		}

		[Fact]
		public void PrintLimitCountsAgainstTheParentsSetting()
		{
			try
			{
				SetSetting("PrintLimitSelected", null);
				// With the setting deleted there is no limit, so even 1000 pages are not reached.
				Assert.False(DACSPrint.IsPrintLimitReached(1000));
				PersistentData.setValueOf("PrintLimitSelected", "Y");
				PersistentData.setValueOf("MaxPrintPagesPerSession", "02");
				// With the limit set to "02", two pages are still allowed and the third reaches
				// the limit.
				Assert.False(DACSPrint.IsPrintLimitReached(2));
				Assert.True(DACSPrint.IsPrintLimitReached(3));
			}
			finally
			{
				SetSetting("PrintLimitSelected", null);
				SetSetting("MaxPrintPagesPerSession", null);
			}
		}

		[Fact]
		public void SettingsHaveDefaultsAndKeepWhatIsSet()
		{
			SetSetting("PasswordSet", null);
			SetSetting("MaxPrintPagesPerSession", null);
			// Deleted values fall back to their defaults; the next two lines check that the
			// defaults parse as numbers, the volume with the invariant culture.
			Assert.Equal("N", PersistentData.getValueOf("PasswordSet"));
			Assert.Equal(PersistentData.getDefaultValueOf("MaxPrintPagesPerSession"), PersistentData.getValueOf("MaxPrintPagesPerSession"));
			int.Parse(PersistentData.getValueOf("HintQuestionIndex"));
			double.Parse(PersistentData.getValueOf("VolumeFractionOfRange"), System.Globalization.CultureInfo.InvariantCulture);
			PersistentData.setValueOf("PasswordSet", "Y");
			Assert.Equal("Y", PersistentData.getValueOf("PasswordSet"));
			// setValueOf writes through to the registry, as the direct registry read shows.
			Assert.Equal("Y", DACSRegistry.getDACSRegistryStrValue("PasswordSet", null));
			PersistentData.setValueOf("PasswordSet", "N");
		}

		[Fact]
		public void LanguageFallsBackToEnglish()
		{
			try
			{
				// LCID 1043 is read as Dutch; 2057, another LCID, and a value that is not a number
				// both fall back to English.
				SetSetting("Language", "1043");
				Assert.Equal(DACSLanguage.Language.Dutch, DACSLanguage.GetLanguage());
				SetSetting("Language", "2057");
				Assert.Equal(DACSLanguage.Language.English, DACSLanguage.GetLanguage());
				SetSetting("Language", "Dutch");
				Assert.Equal(DACSLanguage.Language.English, DACSLanguage.GetLanguage());
			}
			finally
			{
				SetSetting("Language", null);
			}
		}
	}
}
