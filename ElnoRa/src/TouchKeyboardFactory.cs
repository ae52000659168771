/*
 * Builds DevComponents DotNetBar touch keyboards. Each factory method creates a new Keyboard,
 * fills one or more LinearKeyboardLayout objects row by row, adds them to keyboard.Layouts and
 * returns the keyboard. Keys are placed in call order: AddKey appends a key to the current row,
 * AddSpace inserts a gap and AddLine starts the next row, so moving a call moves the key. The
 * methods share no state, and every call returns new objects. Within one keyboard, the integer
 * passed after a KeyStyle on switching keys matches the position at which each layout is added to
 * keyboard.Layouts, so the Add order at the end of each method must stay in step with those
 * numbers.
 */
using DevComponents.DotNetBar.Keyboard;

namespace ElnoRa
{
	/// <summary>
	/// Has no fields, so callers can invoke the factories in any order and get independent
	/// keyboards.
	/// </summary>
	public static class TouchKeyboardFactory
	{
		/// <summary>
		/// Builds six layouts, added as lowerCasLayout, upperCasLayout, lowerCasFrLayout,
		/// upperCasFrLayout, lowerCasFrAccentLayout and lowerCasLayoutBlue, which puts them at
		/// positions 0 to 5. Most of them open their bottom row with three keys built from
		/// cp.eab(23274), cp.eab(23265) and cp.eab(23268), which pass 2, 3 and 4, the positions of
		/// the three Fr layouts. In each Fr layout, the key of that group that matches the layout's
		/// own position is KeyStyle.Pressed instead of Dark.
		/// </summary>
		public static Keyboard CreateAzertyKeyboard()
		{
			var keyboard = new Keyboard();
			//
			// Lower AZERTY
			//
			var lowerCasLayout = new LinearKeyboardLayout();

			// Position 0. Row widths add up in the same units: ten width-10 keys plus the 21-wide
			// closing key give 121, and on the second row AddSpace(4), ten keys and the 17-wide
			// closing key also give 121, so the first two rows end flush. Three-argument AddKey
			// calls leave width, height, style and the trailing integers at the library defaults.
			lowerCasLayout.AddKey(cp.eab(22390), null, "");
			lowerCasLayout.AddKey(cp.eab(22344), null, "");
			lowerCasLayout.AddKey(cp.eab(22338), null, "");
			lowerCasLayout.AddKey(cp.eab(22340), null, "");
			lowerCasLayout.AddKey(cp.eab(22367), null, "");
			lowerCasLayout.AddKey(cp.eab(22356), null, "");
			lowerCasLayout.AddKey(cp.eab(22237), null, "");
			lowerCasLayout.AddKey(cp.eab(22239), null, "");
			lowerCasLayout.AddKey(cp.eab(22225), null, "");
			lowerCasLayout.AddKey(cp.eab(22227), null, "");
			// The same cp.eab(22229)/cp.eab(21589) pair closes the first row of every layout in
			// this method. It is 21 wide here and in the upper and blue layouts. In
			// upperCasFrLayout and lowerCasFrAccentLayout it is 10 wide with KeyStyle.Dark, so it
			// fits their 120-wide block grid.
			lowerCasLayout.AddKey(cp.eab(22229), cp.eab(21589), "", 21, 10);

			lowerCasLayout.AddLine();
			// The 4-unit gap shifts the second row to the right of the first, and the 17-wide key
			// at the row's end balances it.
			lowerCasLayout.AddSpace(4);
			lowerCasLayout.AddKey(cp.eab(21556), null, "");
			lowerCasLayout.AddKey(cp.eab(21507), null, "");
			lowerCasLayout.AddKey(cp.eab(21509), null, "");
			lowerCasLayout.AddKey(cp.eab(21511), null, "");
			lowerCasLayout.AddKey(cp.eab(21532), null, "");
			lowerCasLayout.AddKey(cp.eab(23129), null, "");
			lowerCasLayout.AddKey(cp.eab(23131), null, "");
			lowerCasLayout.AddKey(cp.eab(23133), null, "");
			lowerCasLayout.AddKey(cp.eab(23135), null, "");
			lowerCasLayout.AddKey(cp.eab(23121), null, "");
			lowerCasLayout.AddKey(cp.eab(23123), cp.eab(23083), "", 17, 10);

			lowerCasLayout.AddLine();
			// A Dark key that passes 1, the position of upperCasLayout, and a trailing 5, the
			// position of lowerCasLayoutBlue. The same call appears again at the right end of the
			// row, so both edges carry it. Twelve width-10 keys make this row 120 wide.
			lowerCasLayout.AddKey(cp.eab(23075), "", "", 10, 10, KeyStyle.Dark, 1, 5);
			lowerCasLayout.AddKey(cp.eab(23097), null, "");
			lowerCasLayout.AddKey(cp.eab(23050), null, "");
			lowerCasLayout.AddKey(cp.eab(23066), null, "");
			lowerCasLayout.AddKey(cp.eab(23068), null, "");
			lowerCasLayout.AddKey(cp.eab(23070), null, "");
			lowerCasLayout.AddKey(cp.eab(23056), null, "");
			lowerCasLayout.AddKey(cp.eab(23058), null, "");
			lowerCasLayout.AddKey(cp.eab(23060), null, "");
			lowerCasLayout.AddKey(cp.eab(23062), null, "");
			lowerCasLayout.AddKey(cp.eab(23272), null, "");
			lowerCasLayout.AddKey(cp.eab(23075), "", "", 10, 10, KeyStyle.Dark, 1, 5);

			lowerCasLayout.AddLine();
			// The bottom row starts with three Dark keys that pass 2, 3 and 4, matching
			// lowerCasFrLayout, upperCasFrLayout and lowerCasFrAccentLayout. After them comes a
			// 76-wide key whose caption is empty, so its content is only in the second argument.
			lowerCasLayout.AddKey(cp.eab(23274), "", "", 10, 10, KeyStyle.Dark, 2, -1);
			lowerCasLayout.AddKey(cp.eab(23265), "", "", 10, 10, KeyStyle.Dark, 3, -1);
			lowerCasLayout.AddKey(cp.eab(23268), "", "", 10, 10, KeyStyle.Dark, 4, -1);
			lowerCasLayout.AddKey("", cp.eab(23281), "", 76, 10);
			// All six layouts in this method end their bottom row with these two cp.eab pairs.
			// Changing one here means changing every copy.
			lowerCasLayout.AddKey(cp.eab(22872), cp.eab(22831), "");
			lowerCasLayout.AddKey(cp.eab(22844), cp.eab(22836), "");

			//
			// Upper AZERTY
			//
			var upperCasLayout = new LinearKeyboardLayout();

			// Position 1, reached from the keys that pass 1 in lowerCasLayout and
			// lowerCasFrLayout. Every letter key here passes -2 after KeyStyle.Normal.
			// lowerCasLayoutBlue repeats these exact cp.eab arguments with -1 in that slot, and
			// that is the main difference between the two letter grids.
			upperCasLayout.AddKey(cp.eab(22562), null, "", 10, 10, KeyStyle.Normal, -2, -1);
			upperCasLayout.AddKey(cp.eab(22577), null, "", 10, 10, KeyStyle.Normal, -2, -1);
			upperCasLayout.AddKey(cp.eab(22537), null, "", 10, 10, KeyStyle.Normal, -2, -1);
			upperCasLayout.AddKey(cp.eab(22763), null, "", 10, 10, KeyStyle.Normal, -2, -1);
			upperCasLayout.AddKey(cp.eab(22765), null, "", 10, 10, KeyStyle.Normal, -2, -1);
			upperCasLayout.AddKey(cp.eab(22767), null, "", 10, 10, KeyStyle.Normal, -2, -1);
			upperCasLayout.AddKey(cp.eab(22753), null, "", 10, 10, KeyStyle.Normal, -2, -1);
			upperCasLayout.AddKey(cp.eab(22755), null, "", 10, 10, KeyStyle.Normal, -2, -1);
			upperCasLayout.AddKey(cp.eab(22757), null, "", 10, 10, KeyStyle.Normal, -2, -1);
			upperCasLayout.AddKey(cp.eab(22759), null, "", 10, 10, KeyStyle.Normal, -2, -1);
			upperCasLayout.AddKey(cp.eab(22229), cp.eab(21589), "", 21, 10);

			upperCasLayout.AddLine();
			upperCasLayout.AddSpace(4);
			upperCasLayout.AddKey(cp.eab(22777), null, "", 10, 10, KeyStyle.Normal, -2, -1);
			upperCasLayout.AddKey(cp.eab(22774), null, "", 10, 10, KeyStyle.Normal, -2, -1);
			upperCasLayout.AddKey(cp.eab(22745), null, "", 10, 10, KeyStyle.Normal, -2, -1);
			upperCasLayout.AddKey(cp.eab(22747), null, "", 10, 10, KeyStyle.Normal, -2, -1);
			upperCasLayout.AddKey(cp.eab(22696), null, "", 10, 10, KeyStyle.Normal, -2, -1);
			upperCasLayout.AddKey(cp.eab(22694), null, "", 10, 10, KeyStyle.Normal, -2, -1);
			upperCasLayout.AddKey(cp.eab(22709), null, "", 10, 10, KeyStyle.Normal, -2, -1);
			upperCasLayout.AddKey(cp.eab(22659), null, "", 10, 10, KeyStyle.Normal, -2, -1);
			upperCasLayout.AddKey(cp.eab(22661), null, "", 10, 10, KeyStyle.Normal, -2, -1);
			upperCasLayout.AddKey(cp.eab(22663), null, "", 10, 10, KeyStyle.Normal, -2, -1);
			// Unlike its counterpart in lowerCasLayout, this closing key passes KeyStyle.Normal
			// and 0 explicitly.
			upperCasLayout.AddKey(cp.eab(23123), cp.eab(23083), "", 17, 10, KeyStyle.Normal, 0, -1);

			upperCasLayout.AddLine();
			// Both edge keys of this row are KeyStyle.Pressed, pass 0 (the position of
			// lowerCasLayout) and keep the trailing 5. lowerCasLayoutBlue repeats this call with
			// KeyStyle.Toggled and -1 as the last integer.
			upperCasLayout.AddKey(cp.eab(23075), "", "", 10, 10, KeyStyle.Pressed, 0, 5);
			upperCasLayout.AddKey(cp.eab(22684), null, "", 10, 10, KeyStyle.Normal, -2, -1);
			upperCasLayout.AddKey(cp.eab(24067), null, "", 10, 10, KeyStyle.Normal, -2, -1);
			upperCasLayout.AddKey(cp.eab(24069), null, "", 10, 10, KeyStyle.Normal, -2, -1);
			upperCasLayout.AddKey(cp.eab(24071), null, "", 10, 10, KeyStyle.Normal, -2, -1);
			upperCasLayout.AddKey(cp.eab(24089), null, "", 10, 10, KeyStyle.Normal, -2, -1);
			upperCasLayout.AddKey(cp.eab(24091), null, "", 10, 10, KeyStyle.Normal, -2, -1);
			upperCasLayout.AddKey(cp.eab(24300), null, "", 10, 10, KeyStyle.Normal, -2, -1);
			upperCasLayout.AddKey(cp.eab(24302), null, "", 10, 10, KeyStyle.Normal, -2, -1);
			upperCasLayout.AddKey(cp.eab(24288), null, "", 10, 10, KeyStyle.Normal, -2, -1);
			upperCasLayout.AddKey(cp.eab(24290), null, "", 10, 10, KeyStyle.Normal, -2, -1);
			upperCasLayout.AddKey(cp.eab(23075), "", "", 10, 10, KeyStyle.Pressed, 0, 5);

			upperCasLayout.AddLine();
			// This bottom row uses the same calls as lowerCasLayout's, so both case layouts reach
			// the Fr layouts through identical keys.
			upperCasLayout.AddKey(cp.eab(23274), "", "", 10, 10, KeyStyle.Dark, 2, -1);
			upperCasLayout.AddKey(cp.eab(23265), "", "", 10, 10, KeyStyle.Dark, 3, -1);
			upperCasLayout.AddKey(cp.eab(23268), "", "", 10, 10, KeyStyle.Dark, 4, -1);
			upperCasLayout.AddKey("", cp.eab(23281), "", 76, 10);
			upperCasLayout.AddKey(cp.eab(22872), cp.eab(22831), "");
			upperCasLayout.AddKey(cp.eab(22844), cp.eab(22836), "");

			//
			// Lower AZERTY From
			//
			var lowerCasFrLayout = new LinearKeyboardLayout();

			// Position 2. The first arguments repeat lowerCasLayout's letter keys one by one. Each
			// key here also gets its own second argument, a few get a third, and all pass -2 after
			// KeyStyle.Normal.
			lowerCasFrLayout.AddKey(cp.eab(22390), cp.eab(24305), cp.eab(24258), 10, 10, KeyStyle.Normal, -2, -1);
			lowerCasFrLayout.AddKey(cp.eab(22344), cp.eab(24199), cp.eab(24216), 10, 10, KeyStyle.Normal, -2, -1);
			lowerCasFrLayout.AddKey(cp.eab(22338), cp.eab(23913), "", 10, 10, KeyStyle.Normal, -2, -1);
			lowerCasFrLayout.AddKey(cp.eab(22340), cp.eab(23905), "", 10, 10, KeyStyle.Normal, -2, -1);
			lowerCasFrLayout.AddKey(cp.eab(22367), cp.eab(23906), "", 10, 10, KeyStyle.Normal, -2, -1);
			lowerCasFrLayout.AddKey(cp.eab(22356), cp.eab(23931), "", 10, 10, KeyStyle.Normal, -2, -1);
			lowerCasFrLayout.AddKey(cp.eab(22237), cp.eab(17277), "", 10, 10, KeyStyle.Normal, -2, -1);
			lowerCasFrLayout.AddKey(cp.eab(22239), cp.eab(17278), "", 10, 10, KeyStyle.Normal, -2, -1);
			lowerCasFrLayout.AddKey(cp.eab(22225), cp.eab(17230), "", 10, 10, KeyStyle.Normal, -2, -1);
			lowerCasFrLayout.AddKey(cp.eab(22227), cp.eab(17240), "", 10, 10, KeyStyle.Normal, -2, -1);
			lowerCasFrLayout.AddKey(cp.eab(22229), cp.eab(21589), "", 21, 10);
			lowerCasFrLayout.AddLine();
			lowerCasFrLayout.AddSpace(4);
			lowerCasFrLayout.AddKey(cp.eab(21556), cp.eab(17194), "", 10, 10, KeyStyle.Normal, -2, -1);
			lowerCasFrLayout.AddKey(cp.eab(21507), cp.eab(17165), "", 10, 10, KeyStyle.Normal, -2, -1);
			lowerCasFrLayout.AddKey(cp.eab(21509), cp.eab(17166), "", 10, 10, KeyStyle.Normal, -2, -1);
			lowerCasFrLayout.AddKey(cp.eab(21511), cp.eab(17172), "", 10, 10, KeyStyle.Normal, -2, -1);
			lowerCasFrLayout.AddKey(cp.eab(21532), cp.eab(17390), "", 10, 10, KeyStyle.Normal, -2, -1);
			lowerCasFrLayout.AddKey(cp.eab(23129), cp.eab(17379), "", 10, 10, KeyStyle.Normal, -2, -1);
			lowerCasFrLayout.AddKey(cp.eab(23131), cp.eab(17395), "", 10, 10, KeyStyle.Normal, -2, -1);
			lowerCasFrLayout.AddKey(cp.eab(23133), cp.eab(17358), "", 10, 10, KeyStyle.Normal, -2, -1);
			lowerCasFrLayout.AddKey(cp.eab(23135), cp.eab(17361), "", 10, 10, KeyStyle.Normal, -2, -1);
			lowerCasFrLayout.AddKey(cp.eab(23121), cp.eab(17362), "", 10, 10, KeyStyle.Normal, -2, -1);
			lowerCasFrLayout.AddKey(cp.eab(23123), cp.eab(23083), "", 17, 10, KeyStyle.Normal, 0, -1);
			lowerCasFrLayout.AddLine();
			// Unlike the lowerCasLayout version, these edge keys still pass 1 but end with -1, so
			// the trailing 5 is absent in this layout.
			lowerCasFrLayout.AddKey(cp.eab(23075), "", "", 10, 10, KeyStyle.Dark, 1, -1);
			lowerCasFrLayout.AddKey(cp.eab(23097), cp.eab(17367), "", 10, 10, KeyStyle.Normal, -2, -1);
			lowerCasFrLayout.AddKey(cp.eab(23050), cp.eab(17320), cp.eab(17342), 10, 10, KeyStyle.Normal, -2, -1);
			lowerCasFrLayout.AddKey(cp.eab(23066), cp.eab(16616), cp.eab(16621), 10, 10, KeyStyle.Normal, -2, -1);
			lowerCasFrLayout.AddKey(cp.eab(23068), cp.eab(16612), cp.eab(16634), 10, 10, KeyStyle.Normal, -2, -1);
			lowerCasFrLayout.AddKey(cp.eab(23070), cp.eab(16577), "", 10, 10, KeyStyle.Normal, -2, -1);
			lowerCasFrLayout.AddKey(cp.eab(23056), cp.eab(16578), "", 10, 10, KeyStyle.Normal, -2, -1);
			lowerCasFrLayout.AddKey(cp.eab(23058), cp.eab(16583), "", 10, 10, KeyStyle.Normal, -2, -1);
			lowerCasFrLayout.AddKey(cp.eab(23060), cp.eab(16564), "", 10, 10, KeyStyle.Normal, -2, -1);
			lowerCasFrLayout.AddKey(cp.eab(23062), cp.eab(19281), "", 10, 10, KeyStyle.Normal, -2, -1);
			lowerCasFrLayout.AddKey(cp.eab(23272), cp.eab(19225), "", 10, 10, KeyStyle.Normal, -2, -1);
			lowerCasFrLayout.AddKey(cp.eab(23075), "", "", 10, 10, KeyStyle.Dark, 1, -1);
			lowerCasFrLayout.AddLine();
			// This layout's own key in the Fr group is shown Pressed and passes 0, the position of
			// lowerCasLayout, where the other layouts pass 2.
			lowerCasFrLayout.AddKey(cp.eab(23274), "", "", 10, 10, KeyStyle.Pressed, 0, -1);
			lowerCasFrLayout.AddKey(cp.eab(23265), "", "", 10, 10, KeyStyle.Dark, 3, -1);
			lowerCasFrLayout.AddKey(cp.eab(23268), "", "", 10, 10, KeyStyle.Dark, 4, -1);
			lowerCasFrLayout.AddKey("", cp.eab(23281), "", 76, 10);
			lowerCasFrLayout.AddKey(cp.eab(22872), cp.eab(22831), "");
			lowerCasFrLayout.AddKey(cp.eab(22844), cp.eab(22836), "");

			//
			// Upper AZERTY From
			//
			var upperCasFrLayout = new LinearKeyboardLayout();

			// Position 3. Each of the first three rows is one block: seven width-10 keys, a gap of
			// 5, three KeyStyle.Light keys, another gap of 5 and a Dark closing key. That totals
			// 7×10 + 5 + 3×10 + 5 + 10 = 120, so the Light keys line up as a column group across
			// rows. Every key in these three rows passes -1.
			upperCasFrLayout.AddKey(cp.eab(23272), null, "", 10, 10, KeyStyle.Normal, -1, -1);
			upperCasFrLayout.AddKey(cp.eab(18461), null, "", 10, 10, KeyStyle.Normal, -1, -1);
			upperCasFrLayout.AddKey(cp.eab(20223), null, "", 10, 10, KeyStyle.Normal, -1, -1);
			upperCasFrLayout.AddKey(cp.eab(20209), null, "", 10, 10, KeyStyle.Normal, -1, -1);
			upperCasFrLayout.AddKey(cp.eab(20168), null, "", 10, 10, KeyStyle.Normal, -1, -1);
			upperCasFrLayout.AddKey(cp.eab(20099), null, "", 10, 10, KeyStyle.Normal, -1, -1);
			upperCasFrLayout.AddKey(cp.eab(20101), cp.eab(19726), "", 10, 10, KeyStyle.Normal, -1, -1);
			upperCasFrLayout.AddSpace(5);
			// The Light keys in this row and the next two use the same cp.eab arguments as the
			// Light block of lowerCasFrAccentLayout, so both layouts show the same block.
			upperCasFrLayout.AddKey(cp.eab(19714), null, "", 10, 10, KeyStyle.Light, -1, -1);
			upperCasFrLayout.AddKey(cp.eab(19944), null, "", 10, 10, KeyStyle.Light, -1, -1);
			upperCasFrLayout.AddKey(cp.eab(19964), null, "", 10, 10, KeyStyle.Light, -1, -1);
			upperCasFrLayout.AddSpace(5);
			upperCasFrLayout.AddKey(cp.eab(22229), cp.eab(21589), "", 10, 10, KeyStyle.Dark, -1, -1);
			upperCasFrLayout.AddLine();
			upperCasFrLayout.AddKey(cp.eab(23060), null, "", 10, 10, KeyStyle.Normal, -1, -1);
			upperCasFrLayout.AddKey(cp.eab(23062), null, "", 10, 10, KeyStyle.Normal, -1, -1);
			upperCasFrLayout.AddKey(cp.eab(19905), null, "", 10, 10, KeyStyle.Normal, -1, -1);
			upperCasFrLayout.AddKey(cp.eab(19928), cp.eab(19921), "", 10, 10, KeyStyle.Normal, -1, -1);
			upperCasFrLayout.AddKey(cp.eab(19894), null, "", 10, 10, KeyStyle.Normal, -1, -1);
			upperCasFrLayout.AddKey(cp.eab(24288), null, "", 10, 10, KeyStyle.Normal, -1, -1);
			upperCasFrLayout.AddKey(cp.eab(29229), null, "", 10, 10, KeyStyle.Normal, -1, -1);
			upperCasFrLayout.AddSpace(5);
			upperCasFrLayout.AddKey(cp.eab(29217), null, "", 10, 10, KeyStyle.Light, -1, -1);
			upperCasFrLayout.AddKey(cp.eab(29220), null, "", 10, 10, KeyStyle.Light, -1, -1);
			upperCasFrLayout.AddKey(cp.eab(29243), null, "", 10, 10, KeyStyle.Light, -1, -1);
			upperCasFrLayout.AddSpace(5);
			// The Dark key closing this row takes cp.eab(23083) as its second argument, like the
			// key that closes the second row in the other layouts of this method.
			upperCasFrLayout.AddKey(cp.eab(29234), cp.eab(23083), "", 10, 10, KeyStyle.Dark, -1, -1);
			upperCasFrLayout.AddLine();
			upperCasFrLayout.AddKey(cp.eab(29191), cp.eab(29213), "", 10, 10, KeyStyle.Normal, -1, -1);
			upperCasFrLayout.AddKey(cp.eab(29385), cp.eab(29388), "", 10, 10, KeyStyle.Normal, -1, -1);
			upperCasFrLayout.AddKey(cp.eab(29320), null, "", 10, 10, KeyStyle.Normal, -1, -1);
			upperCasFrLayout.AddKey(cp.eab(29322), null, "", 10, 10, KeyStyle.Normal, -1, -1);
			upperCasFrLayout.AddKey(cp.eab(29324), null, "", 10, 10, KeyStyle.Normal, -1, -1);
			upperCasFrLayout.AddKey(cp.eab(29326), null, "", 10, 10, KeyStyle.Normal, -1, -1);
			upperCasFrLayout.AddKey(cp.eab(29312), null, "", 10, 10, KeyStyle.Normal, -1, -1);
			upperCasFrLayout.AddSpace(5);
			upperCasFrLayout.AddKey(cp.eab(29314), null, "", 10, 10, KeyStyle.Light, -1, -1);
			upperCasFrLayout.AddKey(cp.eab(29338), null, "", 10, 10, KeyStyle.Light, -1, -1);
			upperCasFrLayout.AddKey(cp.eab(29016), null, "", 10, 10, KeyStyle.Light, -1, -1);
			upperCasFrLayout.AddSpace(5);
			upperCasFrLayout.AddKey(cp.eab(28960), cp.eab(29059), "", 10, 10, KeyStyle.Dark, -1, -1);
			upperCasFrLayout.AddLine();
			// In the bottom row, the key for this layout's own position (cp.eab(23265)) is Pressed
			// and passes -2, while its neighbours keep 2 and 4.
			upperCasFrLayout.AddKey(cp.eab(23274), "", "", 10, 10, KeyStyle.Dark, 2, -1);
			upperCasFrLayout.AddKey(cp.eab(23265), "", "", 10, 10, KeyStyle.Pressed, -2, -1);
			upperCasFrLayout.AddKey(cp.eab(23268), "", "", 10, 10, KeyStyle.Dark, 4, -1);
			upperCasFrLayout.AddKey(cp.eab(22872), cp.eab(22831), "", 10, 10, KeyStyle.Dark, -1, -1);
			upperCasFrLayout.AddKey(cp.eab(22844), cp.eab(22836), "", 10, 10, KeyStyle.Dark, -1, -1);
			// This row adds up to 5×10 + 21 + 5 + 21 + 10 + 5 + 10 = 122. The 21-wide Light key
			// sits under the Light column group above it.
			upperCasFrLayout.AddKey(cp.eab(28755), cp.eab(28712), "", 21, 10, KeyStyle.Normal, -1, -1);
			upperCasFrLayout.AddSpace(5);
			upperCasFrLayout.AddKey(cp.eab(28717), null, "", 21, 10, KeyStyle.Light, -1, -1);
			upperCasFrLayout.AddKey(cp.eab(24302), null, "", 10, 10, KeyStyle.Dark, -1, -1);
			upperCasFrLayout.AddSpace(5);
			// The last key passes 0 after KeyStyle.Dark, which is the position of lowerCasLayout.
			upperCasFrLayout.AddKey(cp.eab(28719), "", "", 10, 10, KeyStyle.Dark, 0, -1);
			upperCasFrLayout.AddLine();
			//
			// Lower AZERTY fr (with accent)
			//
			var lowerCasFrAccentLayout = new LinearKeyboardLayout();

			// Position 4, with the same grid as upperCasFrLayout. Only the seven keys at the start
			// of each of the first three rows differ. The Light blocks and the Dark closing keys
			// use the same cp.eab arguments. The bottom row differs only in which Fr key is
			// Pressed.
			lowerCasFrAccentLayout.AddKey(cp.eab(28707), null, "", 10, 10, KeyStyle.Normal, -1, -1);
			lowerCasFrAccentLayout.AddKey(cp.eab(28708), null, "", 10, 10, KeyStyle.Normal, -1, -1);
			lowerCasFrAccentLayout.AddKey(cp.eab(30536), null, "", 10, 10, KeyStyle.Normal, -1, -1);
			lowerCasFrAccentLayout.AddKey(cp.eab(30535), null, "", 10, 10, KeyStyle.Normal, -1, -1);
			lowerCasFrAccentLayout.AddKey(cp.eab(30552), null, "", 10, 10, KeyStyle.Normal, -1, -1);
			lowerCasFrAccentLayout.AddKey(cp.eab(30511), null, "", 10, 10, KeyStyle.Normal, -1, -1);
			lowerCasFrAccentLayout.AddKey(cp.eab(30513), null, "", 10, 10, KeyStyle.Normal, -1, -1);
			lowerCasFrAccentLayout.AddSpace(5);
			lowerCasFrAccentLayout.AddKey(cp.eab(19714), null, "", 10, 10, KeyStyle.Light, -1, -1);
			lowerCasFrAccentLayout.AddKey(cp.eab(19944), null, "", 10, 10, KeyStyle.Light, -1, -1);
			lowerCasFrAccentLayout.AddKey(cp.eab(19964), null, "", 10, 10, KeyStyle.Light, -1, -1);
			lowerCasFrAccentLayout.AddSpace(5);
			lowerCasFrAccentLayout.AddKey(cp.eab(22229), cp.eab(21589), "", 10, 10, KeyStyle.Dark, -1, -1);
			lowerCasFrAccentLayout.AddLine();
			lowerCasFrAccentLayout.AddKey(cp.eab(30514), null, "", 10, 10, KeyStyle.Normal, -1, -1);
			lowerCasFrAccentLayout.AddKey(cp.eab(29997), null, "", 10, 10, KeyStyle.Normal, -1, -1);
			lowerCasFrAccentLayout.AddKey(cp.eab(30015), null, "", 10, 10, KeyStyle.Normal, -1, -1);
			lowerCasFrAccentLayout.AddKey(cp.eab(29961), null, "", 10, 10, KeyStyle.Normal, -1, -1);
			lowerCasFrAccentLayout.AddKey(cp.eab(29971), null, "", 10, 10, KeyStyle.Normal, -1, -1);
			lowerCasFrAccentLayout.AddKey(cp.eab(29972), null, "", 10, 10, KeyStyle.Normal, -1, -1);
			lowerCasFrAccentLayout.AddKey(cp.eab(30202), null, "", 10, 10, KeyStyle.Normal, -1, -1);
			lowerCasFrAccentLayout.AddSpace(5);
			lowerCasFrAccentLayout.AddKey(cp.eab(29217), null, "", 10, 10, KeyStyle.Light, -1, -1);
			lowerCasFrAccentLayout.AddKey(cp.eab(29220), null, "", 10, 10, KeyStyle.Light, -1, -1);
			lowerCasFrAccentLayout.AddKey(cp.eab(29243), null, "", 10, 10, KeyStyle.Light, -1, -1);
			lowerCasFrAccentLayout.AddSpace(5);
			lowerCasFrAccentLayout.AddKey(cp.eab(29234), cp.eab(23083), "", 10, 10, KeyStyle.Dark, -1, -1);
			lowerCasFrAccentLayout.AddLine();
			lowerCasFrAccentLayout.AddKey(cp.eab(30173), null, "", 10, 10, KeyStyle.Normal, -1, -1);
			lowerCasFrAccentLayout.AddKey(cp.eab(30143), null, "", 10, 10, KeyStyle.Normal, -1, -1);
			lowerCasFrAccentLayout.AddKey(cp.eab(30082), null, "", 10, 10, KeyStyle.Normal, -1, -1);
			lowerCasFrAccentLayout.AddKey(cp.eab(30102), null, "", 10, 10, KeyStyle.Normal, -1, -1);
			lowerCasFrAccentLayout.AddKey(cp.eab(29799), null, "", 10, 10, KeyStyle.Normal, -1, -1);
			lowerCasFrAccentLayout.AddKey(cp.eab(29810), null, "", 10, 10, KeyStyle.Normal, -1, -1);
			lowerCasFrAccentLayout.AddKey(cp.eab(29764), null, "", 10, 10, KeyStyle.Normal, -1, -1);
			lowerCasFrAccentLayout.AddSpace(5);
			lowerCasFrAccentLayout.AddKey(cp.eab(29314), null, "", 10, 10, KeyStyle.Light, -1, -1);
			lowerCasFrAccentLayout.AddKey(cp.eab(29338), null, "", 10, 10, KeyStyle.Light, -1, -1);
			lowerCasFrAccentLayout.AddKey(cp.eab(29016), null, "", 10, 10, KeyStyle.Light, -1, -1);
			lowerCasFrAccentLayout.AddSpace(5);
			lowerCasFrAccentLayout.AddKey(cp.eab(28960), cp.eab(29059), "", 10, 10, KeyStyle.Dark, -1, -1);
			lowerCasFrAccentLayout.AddLine();
			lowerCasFrAccentLayout.AddKey(cp.eab(23274), "", "", 10, 10, KeyStyle.Dark, 2, -1);
			lowerCasFrAccentLayout.AddKey(cp.eab(23265), "", "", 10, 10, KeyStyle.Dark, 3, -1);
			// Here the third Fr key is the Pressed one and passes -2, where upperCasFrLayout gives
			// it KeyStyle.Dark and 4.
			lowerCasFrAccentLayout.AddKey(cp.eab(23268), "", "", 10, 10, KeyStyle.Pressed, -2, -1);
			lowerCasFrAccentLayout.AddKey(cp.eab(22872), cp.eab(22831), "", 10, 10, KeyStyle.Dark, -1, -1);
			lowerCasFrAccentLayout.AddKey(cp.eab(22844), cp.eab(22836), "", 10, 10, KeyStyle.Dark, -1, -1);
			lowerCasFrAccentLayout.AddKey(cp.eab(28755), cp.eab(28712), "", 21, 10, KeyStyle.Normal, -1, -1);
			lowerCasFrAccentLayout.AddSpace(5);
			lowerCasFrAccentLayout.AddKey(cp.eab(28717), null, "", 21, 10, KeyStyle.Light, -1, -1);
			lowerCasFrAccentLayout.AddKey(cp.eab(24302), null, "", 10, 10, KeyStyle.Dark, -1, -1);
			lowerCasFrAccentLayout.AddSpace(5);
			lowerCasFrAccentLayout.AddKey(cp.eab(28719), "", "", 10, 10, KeyStyle.Dark, 0, -1);
			lowerCasFrAccentLayout.AddLine();

			//
			// Lower AZERTY Bleu
			//
			var lowerCasLayoutBlue = new LinearKeyboardLayout();

			// Position 5, referenced by the trailing 5 on the edge keys of lowerCasLayout and
			// upperCasLayout. Its three letter rows repeat upperCasLayout's cp.eab arguments but
			// pass -1 instead of -2.
			lowerCasLayoutBlue.AddKey(cp.eab(22562), null, "", 10, 10, KeyStyle.Normal, -1, -1);
			lowerCasLayoutBlue.AddKey(cp.eab(22577), null, "", 10, 10, KeyStyle.Normal, -1, -1);
			lowerCasLayoutBlue.AddKey(cp.eab(22537), null, "", 10, 10, KeyStyle.Normal, -1, -1);
			lowerCasLayoutBlue.AddKey(cp.eab(22763), null, "", 10, 10, KeyStyle.Normal, -1, -1);
			lowerCasLayoutBlue.AddKey(cp.eab(22765), null, "", 10, 10, KeyStyle.Normal, -1, -1);
			lowerCasLayoutBlue.AddKey(cp.eab(22767), null, "", 10, 10, KeyStyle.Normal, -1, -1);
			lowerCasLayoutBlue.AddKey(cp.eab(22753), null, "", 10, 10, KeyStyle.Normal, -1, -1);
			lowerCasLayoutBlue.AddKey(cp.eab(22755), null, "", 10, 10, KeyStyle.Normal, -1, -1);
			lowerCasLayoutBlue.AddKey(cp.eab(22757), null, "", 10, 10, KeyStyle.Normal, -1, -1);
			lowerCasLayoutBlue.AddKey(cp.eab(22759), null, "", 10, 10, KeyStyle.Normal, -1, -1);

			lowerCasLayoutBlue.AddKey(cp.eab(22229), cp.eab(21589), "", 21, 10);

			lowerCasLayoutBlue.AddLine();
			lowerCasLayoutBlue.AddSpace(4);
			lowerCasLayoutBlue.AddKey(cp.eab(22777), null, "", 10, 10, KeyStyle.Normal, -1, -1);
			lowerCasLayoutBlue.AddKey(cp.eab(22774), null, "", 10, 10, KeyStyle.Normal, -1, -1);
			lowerCasLayoutBlue.AddKey(cp.eab(22745), null, "", 10, 10, KeyStyle.Normal, -1, -1);
			lowerCasLayoutBlue.AddKey(cp.eab(22747), null, "", 10, 10, KeyStyle.Normal, -1, -1);
			lowerCasLayoutBlue.AddKey(cp.eab(22696), null, "", 10, 10, KeyStyle.Normal, -1, -1);
			lowerCasLayoutBlue.AddKey(cp.eab(22694), null, "", 10, 10, KeyStyle.Normal, -1, -1);
			lowerCasLayoutBlue.AddKey(cp.eab(22709), null, "", 10, 10, KeyStyle.Normal, -1, -1);
			lowerCasLayoutBlue.AddKey(cp.eab(22659), null, "", 10, 10, KeyStyle.Normal, -1, -1);
			lowerCasLayoutBlue.AddKey(cp.eab(22661), null, "", 10, 10, KeyStyle.Normal, -1, -1);
			lowerCasLayoutBlue.AddKey(cp.eab(22663), null, "", 10, 10, KeyStyle.Normal, -1, -1);
			lowerCasLayoutBlue.AddKey(cp.eab(23123), cp.eab(23083), "", 17, 10, KeyStyle.Normal, 0, -1);

			lowerCasLayoutBlue.AddLine();
			// The edge keys use KeyStyle.Toggled and pass 0, the position of lowerCasLayout, where
			// upperCasLayout gives them KeyStyle.Pressed.
			lowerCasLayoutBlue.AddKey(cp.eab(23075), "", "", 10, 10, KeyStyle.Toggled, 0, -1);
			lowerCasLayoutBlue.AddKey(cp.eab(22684), null, "", 10, 10, KeyStyle.Normal, -1, -1);
			lowerCasLayoutBlue.AddKey(cp.eab(24067), null, "", 10, 10, KeyStyle.Normal, -1, -1);
			lowerCasLayoutBlue.AddKey(cp.eab(24069), null, "", 10, 10, KeyStyle.Normal, -1, -1);
			lowerCasLayoutBlue.AddKey(cp.eab(24071), null, "", 10, 10, KeyStyle.Normal, -1, -1);
			lowerCasLayoutBlue.AddKey(cp.eab(24089), null, "", 10, 10, KeyStyle.Normal, -1, -1);
			lowerCasLayoutBlue.AddKey(cp.eab(24091), null, "", 10, 10, KeyStyle.Normal, -1, -1);
			lowerCasLayoutBlue.AddKey(cp.eab(24300), null, "", 10, 10, KeyStyle.Normal, -1, -1);
			lowerCasLayoutBlue.AddKey(cp.eab(24302), null, "", 10, 10, KeyStyle.Normal, -1, -1);
			lowerCasLayoutBlue.AddKey(cp.eab(24288), null, "", 10, 10, KeyStyle.Normal, -1, -1);
			lowerCasLayoutBlue.AddKey(cp.eab(24290), null, "", 10, 10, KeyStyle.Normal, -1, -1);
			lowerCasLayoutBlue.AddKey(cp.eab(23075), "", "", 10, 10, KeyStyle.Toggled, 0, -1);

			lowerCasLayoutBlue.AddLine();
			// This bottom row has only two Fr keys, passing 2 and 3. The wide key after them is 87
			// instead of 76, which takes up part of the space the third key fills in other
			// layouts.
			lowerCasLayoutBlue.AddKey(cp.eab(23274), "", "", 10, 10, KeyStyle.Dark, 2, -1);
			lowerCasLayoutBlue.AddKey(cp.eab(23265), "", "", 10, 10, KeyStyle.Dark, 3, -1);
			lowerCasLayoutBlue.AddKey("", cp.eab(23281), "", 87);
			lowerCasLayoutBlue.AddKey(cp.eab(22872), cp.eab(22831), "", 10, 10, KeyStyle.Normal, -1, -1);
			lowerCasLayoutBlue.AddKey(cp.eab(22844), cp.eab(22836), "", 10, 10, KeyStyle.Normal, -1, -1);
			//
			// Add Layouts
			//
			keyboard.Layouts.Add(lowerCasLayout);
			// The Add order fixes each layout's position, from 0 for lowerCasLayout to 5 for
			// lowerCasLayoutBlue, and the integers on the switching keys above match these
			// positions. Reordering these calls or inserting a layout shifts every later position.
			keyboard.Layouts.Add(upperCasLayout);
			keyboard.Layouts.Add(lowerCasFrLayout);
			keyboard.Layouts.Add(upperCasFrLayout);
			keyboard.Layouts.Add(lowerCasFrAccentLayout);
			keyboard.Layouts.Add(lowerCasLayoutBlue);

			return keyboard;
		}

		/// <summary>
		/// Builds a single-layout pad of four rows. Each of the first three rows has three default
		/// keys and a fourth Dark key with its own second argument. The fourth row starts with a
		/// 21-wide key in place of two standard ones. When enterKey is true a fifth row with a
		/// single 42-wide key is added; with the default false the pad ends after four rows.
		/// </summary>
		public static Keyboard CreateNumericKeyboard(bool enterKey = false)
		{
			var keyboard = new Keyboard();

			var pavNumeric = new LinearKeyboardLayout();

			// A one-argument AddKey leaves every other parameter at the library's default.
			pavNumeric.AddKey(cp.eab(30820));
			pavNumeric.AddKey(cp.eab(30822));
			pavNumeric.AddKey(cp.eab(30840));
			pavNumeric.AddKey(cp.eab(30842), cp.eab(30784), "", 10, 10, KeyStyle.Dark);
			pavNumeric.AddLine();
			pavNumeric.AddKey(cp.eab(30803));
			pavNumeric.AddKey(cp.eab(30805));
			pavNumeric.AddKey(cp.eab(30807));
			pavNumeric.AddKey(cp.eab(30761), cp.eab(30763), "", 10, 10, KeyStyle.Dark);
			pavNumeric.AddLine();
			pavNumeric.AddKey(cp.eab(30752));
			pavNumeric.AddKey(cp.eab(30769));
			pavNumeric.AddKey(cp.eab(30771));
			pavNumeric.AddKey(cp.eab(30773), cp.eab(30725), "", 10, 10, KeyStyle.Dark);
			pavNumeric.AddLine();
			// This key is 21 wide and covers two columns, so the row needs only three keys while
			// the Dark key still sits at its right end, roughly under the Dark keys above.
			pavNumeric.AddKey(cp.eab(30749), null, "", 21);
			pavNumeric.AddKey(cp.eab(30954));
			pavNumeric.AddKey(cp.eab(30956), cp.eab(30958), "", 10, 10, KeyStyle.Dark);
			// AddLine runs inside the branch before the key, so with enterKey false no empty row
			// is added. Without it, the 42-wide key would join the fourth row.
			if (enterKey)
			{
				pavNumeric.AddLine();
				// At 42 wide, this single key spans the full width of the pad.
				pavNumeric.AddKey(cp.eab(30951), cp.eab(30973), "", 42);
			}
			keyboard.Layouts.Add(pavNumeric);
			return keyboard;
		}

		/// <summary>
		/// Gives the same four-row pad shape as CreateNumericKeyboard, but the single 42-wide key
		/// sits on an extra first row and is always present. All keys use their own cp.eab
		/// arguments.
		/// </summary>
		public static Keyboard CreateNumericKeyboardWithDelete()
		{
			var keyboard = new Keyboard();

			var pavNumeric = new LinearKeyboardLayout();
			pavNumeric.AddKey(cp.eab(30965), cp.eab(30941), "", 42);
			pavNumeric.AddLine();
			pavNumeric.AddKey(cp.eab(30889));
			pavNumeric.AddKey(cp.eab(30891));
			pavNumeric.AddKey(cp.eab(30893));
			pavNumeric.AddKey(cp.eab(30880), cp.eab(30882), "", 10, 10, KeyStyle.Dark);
			pavNumeric.AddLine();
			pavNumeric.AddKey(cp.eab(30905));
			pavNumeric.AddKey(cp.eab(30907));
			pavNumeric.AddKey(cp.eab(30910));
			pavNumeric.AddKey(cp.eab(30896), cp.eab(30856), "", 10, 10, KeyStyle.Dark);
			pavNumeric.AddLine();
			pavNumeric.AddKey(cp.eab(30849));
			pavNumeric.AddKey(cp.eab(30851));
			pavNumeric.AddKey(cp.eab(30853));
			pavNumeric.AddKey(cp.eab(30855), cp.eab(30873), "", 10, 10, KeyStyle.Dark);
			pavNumeric.AddLine();
			pavNumeric.AddKey(cp.eab(30865), null, "", 21);
			pavNumeric.AddKey(cp.eab(30867));
			pavNumeric.AddKey(cp.eab(30869), cp.eab(30871), "", 10, 10, KeyStyle.Dark);

			keyboard.Layouts.Add(pavNumeric);

			return keyboard;
		}

		/// <summary>
		/// Builds a two-layout pad, with pavNumericFirstPart at position 0 and pavNumericSecondPart
		/// at position 1. Both share the top row and the two tall keys in the fourth column, and
		/// only the middle cells differ, so switching keeps the same outline.
		/// </summary>
		public static Keyboard CreateNumericKeyboard2()
		{
			var keyboard = new Keyboard();

			var pavNumericFirstPart = new LinearKeyboardLayout();
			// This first key is Pressed and passes 1 to reach pavNumericSecondPart. Its copy there
			// is Normal and passes 0 to come back.
			pavNumericFirstPart.AddKey(cp.eab(32620), null, "", 10, 10, KeyStyle.Pressed, 1, -1);
			pavNumericFirstPart.AddKey(cp.eab(32612), cp.eab(32614));
			pavNumericFirstPart.AddKey(cp.eab(32625), cp.eab(32627));
			pavNumericFirstPart.AddKey(cp.eab(32588), cp.eab(32590));
			pavNumericFirstPart.AddLine();
			pavNumericFirstPart.AddKey(cp.eab(32603));
			pavNumericFirstPart.AddKey(cp.eab(32605));
			pavNumericFirstPart.AddKey(cp.eab(32562));
			// This key is 21 high instead of 10, so it extends into the next row. That is why the
			// next row has only three keys.
			pavNumericFirstPart.AddKey(cp.eab(32516), cp.eab(32518), "", 10, 21);
			pavNumericFirstPart.AddLine();
			pavNumericFirstPart.AddKey(cp.eab(32540));
			pavNumericFirstPart.AddKey(cp.eab(32542));
			pavNumericFirstPart.AddKey(cp.eab(32528));
			pavNumericFirstPart.AddLine();
			pavNumericFirstPart.AddKey(cp.eab(32530));
			pavNumericFirstPart.AddKey(cp.eab(32737));
			pavNumericFirstPart.AddKey(cp.eab(32685));
			// This key is also 21 high. The last row holds a 21-wide key and one standard key,
			// which leaves the fourth column free for it.
			pavNumericFirstPart.AddKey(cp.eab(32687), cp.eab(32677), "", 10, 21);
			pavNumericFirstPart.AddLine();
			pavNumericFirstPart.AddKey(cp.eab(32701), null, "", 21);
			pavNumericFirstPart.AddKey(cp.eab(32703));

			var pavNumericSecondPart = new LinearKeyboardLayout();
			// The first row is the same as in pavNumericFirstPart except for the style and integer
			// of this key. The next three keys repeat its cp.eab pairs exactly.
			pavNumericSecondPart.AddKey(cp.eab(32620), null, "", 10, 10, KeyStyle.Normal, 0, -1);
			pavNumericSecondPart.AddKey(cp.eab(32612), cp.eab(32614));
			pavNumericSecondPart.AddKey(cp.eab(32625), cp.eab(32627));
			pavNumericSecondPart.AddKey(cp.eab(32588), cp.eab(32590));
			pavNumericSecondPart.AddLine();
			// From here the cells carry two-argument keys with different cp.eab values. The tall
			// fourth-column keys keep the same arguments as in pavNumericFirstPart.
			pavNumericSecondPart.AddKey(cp.eab(32689), cp.eab(32692));
			pavNumericSecondPart.AddKey(cp.eab(32508), cp.eab(32429));
			pavNumericSecondPart.AddKey(cp.eab(32396), cp.eab(32387));
			pavNumericSecondPart.AddKey(cp.eab(32516), cp.eab(32518), "", 10, 21);
			pavNumericSecondPart.AddLine();
			pavNumericSecondPart.AddKey(cp.eab(32408), cp.eab(32105));
			// A key with an empty caption holds the middle cell, so the following key stays in the
			// third column.
			pavNumericSecondPart.AddKey("");
			pavNumericSecondPart.AddKey(cp.eab(32094), cp.eab(32060));
			pavNumericSecondPart.AddLine();
			pavNumericSecondPart.AddKey(cp.eab(32012), cp.eab(32000));
			pavNumericSecondPart.AddKey(cp.eab(32006), cp.eab(32029));
			pavNumericSecondPart.AddKey(cp.eab(32018), cp.eab(32233));
			pavNumericSecondPart.AddKey(cp.eab(32687), cp.eab(32677), "", 10, 21);
			pavNumericSecondPart.AddLine();
			pavNumericSecondPart.AddKey(cp.eab(32238), cp.eab(32226), "", 21);
			pavNumericSecondPart.AddKey(cp.eab(32703));

			// This Add order gives positions 0 and 1, the values passed by the first keys of the
			// two layouts.
			keyboard.Layouts.Add(pavNumericFirstPart);
			keyboard.Layouts.Add(pavNumericSecondPart);

			return keyboard;
		}

		/// <summary>
		/// A three-layout variant, with lowerCasLayout at 0, upperCasLayout at 1 and
		/// lowerCasFrLayout at 2. The last one is a small pad, not a letter layout. These locals
		/// are separate from the same-named ones in CreateAzertyKeyboard and use their own cp.eab
		/// arguments.
		/// </summary>
		public static Keyboard CreateSimpleAzertyKeyboard()
		{
			var keyboard = new Keyboard();
			//
			// Lower AZERTY
			//
			var lowerCasLayout = new LinearKeyboardLayout();

			// The first two rows follow CreateAzertyKeyboard's widths. Row one is ten default keys
			// plus a 21-wide closing key, and row two is a gap of 4, ten keys and a 17-wide
			// closing key, so both are 121 wide.
			lowerCasLayout.AddKey(cp.eab(32245), null, "");
			lowerCasLayout.AddKey(cp.eab(32207), null, "");
			lowerCasLayout.AddKey(cp.eab(32193), null, "");
			lowerCasLayout.AddKey(cp.eab(32199), null, "");
			lowerCasLayout.AddKey(cp.eab(24859), null, "");
			lowerCasLayout.AddKey(cp.eab(26577), null, "");
			lowerCasLayout.AddKey(cp.eab(26579), null, "");
			lowerCasLayout.AddKey(cp.eab(26581), null, "");
			lowerCasLayout.AddKey(cp.eab(26583), null, "");
			lowerCasLayout.AddKey(cp.eab(36874), null, "");

			lowerCasLayout.AddKey(cp.eab(36893), cp.eab(37028), "", 21, 10);

			lowerCasLayout.AddLine();
			lowerCasLayout.AddSpace(4);
			lowerCasLayout.AddKey(cp.eab(37040), null, "");
			lowerCasLayout.AddKey(cp.eab(37042), null, "");
			lowerCasLayout.AddKey(cp.eab(37044), null, "");
			lowerCasLayout.AddKey(cp.eab(37046), null, "");
			lowerCasLayout.AddKey(cp.eab(37000), null, "");
			lowerCasLayout.AddKey(cp.eab(37002), null, "");
			lowerCasLayout.AddKey(cp.eab(37004), null, "");
			lowerCasLayout.AddKey(cp.eab(37006), null, "");
			lowerCasLayout.AddKey(cp.eab(36992), null, "");
			lowerCasLayout.AddKey(cp.eab(36994), null, "");
			lowerCasLayout.AddKey(cp.eab(36996), cp.eab(37020), "", 17, 10);

			lowerCasLayout.AddLine();
			// The Dark edge keys pass 1, the position of upperCasLayout. Unlike
			// CreateAzertyKeyboard, the trailing integer here is -1.
			lowerCasLayout.AddKey(cp.eab(37012), "", "", 10, 10, KeyStyle.Dark, 1, -1);
			lowerCasLayout.AddKey(cp.eab(38762), null, "");
			lowerCasLayout.AddKey(cp.eab(38764), null, "");
			lowerCasLayout.AddKey(cp.eab(38758), null, "");
			lowerCasLayout.AddKey(cp.eab(38776), null, "");
			lowerCasLayout.AddKey(cp.eab(38778), null, "");
			lowerCasLayout.AddKey(cp.eab(38780), null, "");
			lowerCasLayout.AddKey(cp.eab(38782), null, "");
			lowerCasLayout.AddKey(cp.eab(38768), null, "");
			lowerCasLayout.AddKey(cp.eab(38770), null, "");
			lowerCasLayout.AddKey(cp.eab(38772), null, "");
			lowerCasLayout.AddKey(cp.eab(37012), "", "", 10, 10, KeyStyle.Dark, 1, -1);

			lowerCasLayout.AddLine();
			// A Pressed key that passes 2, the position of lowerCasFrLayout, followed by a 76-wide
			// key with an empty caption.
			lowerCasLayout.AddKey(cp.eab(38774), cp.eab(38730), "", 10, 10, KeyStyle.Pressed, 2, -1);
			lowerCasLayout.AddKey("", cp.eab(38732), "", 76);
			lowerCasLayout.AddKey(cp.eab(38687), cp.eab(38856));
			lowerCasLayout.AddKey(cp.eab(38849), cp.eab(38851));

			//
			// Upper AZERTY
			//
			var upperCasLayout = new LinearKeyboardLayout();

			// Upper letter keys take only one argument, so unlike the lower letter keys they pass
			// no null second argument or empty hint.
			upperCasLayout.AddKey(cp.eab(38875));
			upperCasLayout.AddKey(cp.eab(38877));
			upperCasLayout.AddKey(cp.eab(38879));
			upperCasLayout.AddKey(cp.eab(38790));
			upperCasLayout.AddKey(cp.eab(38441));
			upperCasLayout.AddKey(cp.eab(38443));
			upperCasLayout.AddKey(cp.eab(38445));
			upperCasLayout.AddKey(cp.eab(38447));
			upperCasLayout.AddKey(cp.eab(38433));
			upperCasLayout.AddKey(cp.eab(38435));
			upperCasLayout.AddKey(cp.eab(36893), cp.eab(37028), "", 21, 10);

			upperCasLayout.AddLine();
			upperCasLayout.AddSpace(4);
			upperCasLayout.AddKey(cp.eab(38437));
			upperCasLayout.AddKey(cp.eab(38439));
			upperCasLayout.AddKey(cp.eab(38457));
			upperCasLayout.AddKey(cp.eab(38459));
			upperCasLayout.AddKey(cp.eab(38461));
			upperCasLayout.AddKey(cp.eab(38463));
			upperCasLayout.AddKey(cp.eab(38449));
			upperCasLayout.AddKey(cp.eab(38451));
			upperCasLayout.AddKey(cp.eab(38453));
			upperCasLayout.AddKey(cp.eab(38455));
			upperCasLayout.AddKey(cp.eab(36996), cp.eab(37020), "", 17, 10, KeyStyle.Normal, 0, -1);

			upperCasLayout.AddLine();
			// The edge keys are KeyStyle.Toggled and pass 0 to return to lowerCasLayout.
			upperCasLayout.AddKey(cp.eab(37012), "", "", 10, 10, KeyStyle.Toggled, 0, -1);
			upperCasLayout.AddKey(cp.eab(38403));
			upperCasLayout.AddKey(cp.eab(38416));
			upperCasLayout.AddKey(cp.eab(38418));
			upperCasLayout.AddKey(cp.eab(38643));
			upperCasLayout.AddKey(cp.eab(38645));
			upperCasLayout.AddKey(cp.eab(38592));
			upperCasLayout.AddKey(cp.eab(38594));
			upperCasLayout.AddKey(cp.eab(38596));
			upperCasLayout.AddKey(cp.eab(38598));
			upperCasLayout.AddKey(cp.eab(38616));
			upperCasLayout.AddKey(cp.eab(37012), "", "", 10, 10, KeyStyle.Toggled, 0, -1);

			upperCasLayout.AddLine();
			// This bottom row repeats lowerCasLayout's calls, including the Pressed key that
			// passes 2.
			upperCasLayout.AddKey(cp.eab(38774), cp.eab(38730), "", 10, 10, KeyStyle.Pressed, 2, -1);
			upperCasLayout.AddKey("", cp.eab(38732), "", 76);
			upperCasLayout.AddKey(cp.eab(38687), cp.eab(38856));
			upperCasLayout.AddKey(cp.eab(38849), cp.eab(38851));

			//
			// Lower AZERTY From
			//
			var lowerCasFrLayout = new LinearKeyboardLayout();

			// Although it is named like a letter layout, this is a pad. Its first key is 21 wide,
			// Pressed and passes 0 to return to lowerCasLayout. Rows two and four end in a key 21
			// high that extends into the next row, so each of those following rows has one key
			// fewer.
			lowerCasFrLayout.AddKey(cp.eab(38620), cp.eab(38234), "", 21, 10, KeyStyle.Pressed, 0, -1);
			lowerCasFrLayout.AddKey(cp.eab(38598), cp.eab(39697));
			lowerCasFrLayout.AddKey(cp.eab(39912), cp.eab(39914));
			lowerCasFrLayout.AddLine();
			lowerCasFrLayout.AddKey(cp.eab(39934));
			lowerCasFrLayout.AddKey(cp.eab(39920));
			lowerCasFrLayout.AddKey(cp.eab(39922));
			lowerCasFrLayout.AddKey(cp.eab(39897), cp.eab(39894), "", 10, 21);
			lowerCasFrLayout.AddLine();
			lowerCasFrLayout.AddKey(cp.eab(39845));
			lowerCasFrLayout.AddKey(cp.eab(39279));
			lowerCasFrLayout.AddKey(cp.eab(39374));
			lowerCasFrLayout.AddLine();
			lowerCasFrLayout.AddKey(cp.eab(40954));
			lowerCasFrLayout.AddKey(cp.eab(40258));
			lowerCasFrLayout.AddKey(cp.eab(40047));
			// Its second argument, cp.eab(37020), is the same one used on the 17-wide key that
			// closes the second row of both letter layouts.
			lowerCasFrLayout.AddKey(cp.eab(33554), cp.eab(37020), "", 10, 21);
			lowerCasFrLayout.AddLine();
			lowerCasFrLayout.AddKey(cp.eab(33766), null, "", 21);
			lowerCasFrLayout.AddKey(cp.eab(38596));
			// Layouts are added only at the end, in the order 0, 1, 2 that the switching keys use,
			// so lowerCasFrLayout must stay third.
			keyboard.Layouts.Add(lowerCasLayout);
			keyboard.Layouts.Add(upperCasLayout);
			keyboard.Layouts.Add(lowerCasFrLayout);
			return keyboard;
		}
	}
}
