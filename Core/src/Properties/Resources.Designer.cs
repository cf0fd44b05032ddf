namespace Renlabex.Omega.Properties {
    // Strongly typed access to the module's images (Resources.resx: blank placeholders under the names the code reads).
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("Renlabex.Omega.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }
        private static System.Drawing.Bitmap Image(string name) {
            return (System.Drawing.Bitmap)ResourceManager.GetObject(name);
        }
        internal static System.Drawing.Bitmap add2 { get { return Image("add2"); } }
        internal static System.Drawing.Bitmap add2_shadow_16 { get { return Image("add2_shadow_16"); } }
        internal static System.Drawing.Bitmap arrow_down_green_24_plain { get { return Image("arrow_down_green_24_plain"); } }
        internal static System.Drawing.Bitmap arrow_down_green_shadow_24 { get { return Image("arrow_down_green_shadow_24"); } }
        internal static System.Drawing.Bitmap arrow_right_green_24_plain { get { return Image("arrow_right_green_24_plain"); } }
        internal static System.Drawing.Bitmap arrow_right_green_24_shadow { get { return Image("arrow_right_green_24_shadow"); } }
        internal static System.Drawing.Bitmap arrow_up_green_24_plain { get { return Image("arrow_up_green_24_plain"); } }
        internal static System.Drawing.Bitmap arrow_up_green_shadow_24 { get { return Image("arrow_up_green_shadow_24"); } }
        internal static System.Drawing.Bitmap calendar31_plain_128 { get { return Image("calendar31_plain_128"); } }
        internal static System.Drawing.Bitmap calendar31_shadow_24 { get { return Image("calendar31_shadow_24"); } }
        internal static System.Drawing.Bitmap calendar_preferences_plain_16 { get { return Image("calendar_preferences_plain_16"); } }
        internal static System.Drawing.Bitmap calendar_shadow_24 { get { return Image("calendar_shadow_24"); } }
        internal static System.Drawing.Bitmap check { get { return Image("check"); } }
        internal static System.Drawing.Bitmap check_shadow_24 { get { return Image("check_shadow_24"); } }
        internal static System.Drawing.Bitmap checkbox_128_plain { get { return Image("checkbox_128_plain"); } }
        internal static System.Drawing.Bitmap checkbox_16_shadow { get { return Image("checkbox_16_shadow"); } }
        internal static System.Drawing.Bitmap checkbox_shadow_24 { get { return Image("checkbox_shadow_24"); } }
        internal static System.Drawing.Bitmap church { get { return Image("church"); } }
        internal static System.Drawing.Bitmap colors_plain_128 { get { return Image("colors_plain_128"); } }
        internal static System.Drawing.Bitmap colors_plain_24 { get { return Image("colors_plain_24"); } }
        internal static System.Drawing.Bitmap colors_plain_32 { get { return Image("colors_plain_32"); } }
        internal static System.Drawing.Bitmap column_preferences { get { return Image("column_preferences"); } }
        internal static System.Drawing.Bitmap column_preferences_128_plain { get { return Image("column_preferences_128_plain"); } }
        internal static System.Drawing.Bitmap delete { get { return Image("delete"); } }
        internal static System.Drawing.Bitmap delete2 { get { return Image("delete2"); } }
        internal static System.Drawing.Bitmap delete_16_shadow { get { return Image("delete_16_shadow"); } }
        internal static System.Drawing.Bitmap delete_plain_24 { get { return Image("delete_plain_24"); } }
        internal static System.Drawing.Bitmap delete_shadow_24 { get { return Image("delete_shadow_24"); } }
        internal static System.Drawing.Bitmap districts_shadow_24 { get { return Image("districts_shadow_24"); } }
        internal static System.Drawing.Bitmap document_gear1 { get { return Image("document_gear1"); } }
        internal static System.Drawing.Bitmap document_info_plain_16 { get { return Image("document_info_plain_16"); } }
        internal static System.Drawing.Bitmap document_info_plain_24 { get { return Image("document_info_plain_24"); } }
        internal static System.Drawing.Bitmap document_info_shadow_16 { get { return Image("document_info_shadow_16"); } }
        internal static System.Drawing.Bitmap document_info_shadow_24 { get { return Image("document_info_shadow_24"); } }
        internal static System.Drawing.Bitmap document_new { get { return Image("document_new"); } }
        internal static System.Drawing.Bitmap drink_red_plain_128 { get { return Image("drink_red_plain_128"); } }
        internal static System.Drawing.Bitmap drink_red_shadow_16 { get { return Image("drink_red_shadow_16"); } }
        internal static System.Drawing.Bitmap drink_red_shadow_24 { get { return Image("drink_red_shadow_24"); } }
        internal static System.Drawing.Bitmap edit { get { return Image("edit"); } }
        internal static System.Drawing.Bitmap edit_16_shadow { get { return Image("edit_16_shadow"); } }
        internal static System.Drawing.Bitmap edit_shadow_24 { get { return Image("edit_shadow_24"); } }
        internal static System.Drawing.Bitmap find_plain_16 { get { return Image("find_plain_16"); } }
        internal static System.Drawing.Bitmap find_shadow_24 { get { return Image("find_shadow_24"); } }
        internal static System.Drawing.Bitmap form_blue_edit_plain_16 { get { return Image("form_blue_edit_plain_16"); } }
        internal static System.Drawing.Bitmap form_yellow_edit_shadow_24 { get { return Image("form_yellow_edit_shadow_24"); } }
        internal static System.Drawing.Bitmap gear_plain_16 { get { return Image("gear_plain_16"); } }
        internal static System.Drawing.Bitmap gear_shadow_16 { get { return Image("gear_shadow_16"); } }
        internal static System.Drawing.Bitmap gift_aid_shadow_24 { get { return Image("gift_aid_shadow_24"); } }
        internal static System.Drawing.Bitmap hospital { get { return Image("hospital"); } }
        internal static System.Drawing.Bitmap hospital_shadow_24 { get { return Image("hospital_shadow_24"); } }
        internal static System.Drawing.Bitmap house_plain_32 { get { return Image("house_plain_32"); } }
        internal static System.Drawing.Bitmap id_card_shadow_24 { get { return Image("id_card_shadow_24"); } }
        internal static System.Drawing.Bitmap income_shadow_24 { get { return Image("income_shadow_24"); } }
        internal static System.Drawing.Bitmap index_edit_24_plain { get { return Image("index_edit_24_plain"); } }
        internal static System.Drawing.Bitmap involvements_shadow_24 { get { return Image("involvements_shadow_24"); } }
        internal static System.Drawing.Bitmap line_chart_16_plain { get { return Image("line_chart_16_plain"); } }
        internal static System.Drawing.Bitmap line_chart_32_plain { get { return Image("line_chart_32_plain"); } }
        internal static System.Drawing.Bitmap mail { get { return Image("mail"); } }
        internal static System.Drawing.Bitmap mobilephone_16_plain { get { return Image("mobilephone_16_plain"); } }
        internal static System.Drawing.Bitmap money2_edit_plain_24 { get { return Image("money2_edit_plain_24"); } }
        internal static System.Drawing.Bitmap money_envelope_shadow_24 { get { return Image("money_envelope_shadow_24"); } }
        internal static System.Drawing.Bitmap money_envelope_shadow_32 { get { return Image("money_envelope_shadow_32"); } }
        internal static System.Drawing.Bitmap note_ok_24_shadow { get { return Image("note_ok_24_shadow"); } }
        internal static System.Drawing.Bitmap omega2 { get { return Image("omega2"); } }
        internal static System.Drawing.Bitmap pastor_24_plain { get { return Image("pastor_24_plain"); } }
        internal static System.Drawing.Bitmap pastor_shadow_24 { get { return Image("pastor_shadow_24"); } }
        internal static System.Drawing.Bitmap pastoral_shadow_24 { get { return Image("pastoral_shadow_24"); } }
        internal static System.Drawing.Bitmap pie_chart { get { return Image("pie_chart"); } }
        internal static System.Drawing.Bitmap printer { get { return Image("printer"); } }
        internal static System.Drawing.Bitmap printer_plain_24 { get { return Image("printer_plain_24"); } }
        internal static System.Drawing.Bitmap printer_plain_241 { get { return Image("printer_plain_241"); } }
        internal static System.Drawing.Bitmap printer_view { get { return Image("printer_view"); } }
        internal static System.Drawing.Bitmap replace2 { get { return Image("replace2"); } }
        internal static System.Drawing.Bitmap replace2_24_plain { get { return Image("replace2_24_plain"); } }
        internal static System.Drawing.Bitmap replace2_shadow_24 { get { return Image("replace2_shadow_24"); } }
        internal static System.Drawing.Bitmap sun_and_cloud_plain_128 { get { return Image("sun_and_cloud_plain_128"); } }
        internal static System.Drawing.Bitmap sun_and_cloud_plain_1281 { get { return Image("sun_and_cloud_plain_1281"); } }
        internal static System.Drawing.Bitmap sun_and_cloud_plain_16 { get { return Image("sun_and_cloud_plain_16"); } }
        internal static System.Drawing.Bitmap sun_and_cloud_plain_24 { get { return Image("sun_and_cloud_plain_24"); } }
        internal static System.Drawing.Bitmap sun_and_cloud_shadow_24 { get { return Image("sun_and_cloud_shadow_24"); } }
        internal static System.Drawing.Bitmap table_24_shadow { get { return Image("table_24_shadow"); } }
        internal static System.Drawing.Bitmap table_edit_plain_128 { get { return Image("table_edit_plain_128"); } }
        internal static System.Drawing.Bitmap table_plain_24 { get { return Image("table_plain_24"); } }
        internal static System.Drawing.Bitmap telephone { get { return Image("telephone"); } }
        internal static System.Drawing.Bitmap undo { get { return Image("undo"); } }
        internal static System.Drawing.Bitmap user1_16 { get { return Image("user1_16"); } }
        internal static System.Drawing.Bitmap user1_32 { get { return Image("user1_32"); } }
        internal static System.Drawing.Bitmap user1_into_24 { get { return Image("user1_into_24"); } }
        internal static System.Drawing.Bitmap user1_into_plain { get { return Image("user1_into_plain"); } }
        internal static System.Drawing.Bitmap user1_preferences_32_plain { get { return Image("user1_preferences_32_plain"); } }
        internal static System.Drawing.Bitmap user1_preferences_plain_16 { get { return Image("user1_preferences_plain_16"); } }
        internal static System.Drawing.Bitmap user1_preferences_shadow_24 { get { return Image("user1_preferences_shadow_24"); } }
        internal static System.Drawing.Bitmap user1_refresh { get { return Image("user1_refresh"); } }
        internal static System.Drawing.Bitmap user1_refresh_24_plain { get { return Image("user1_refresh_24_plain"); } }
        internal static System.Drawing.Bitmap user1_refresh_plain_16 { get { return Image("user1_refresh_plain_16"); } }
        internal static System.Drawing.Bitmap user1_refresh_shadow_24 { get { return Image("user1_refresh_shadow_24"); } }
        internal static System.Drawing.Bitmap users1 { get { return Image("users1"); } }
        internal static System.Drawing.Bitmap users_family { get { return Image("users_family"); } }
        internal static System.Drawing.Bitmap users_family_32 { get { return Image("users_family_32"); } }
        internal static System.Drawing.Bitmap users_family_plain_16 { get { return Image("users_family_plain_16"); } }
        internal static System.Drawing.Bitmap users_family_shadow_24 { get { return Image("users_family_shadow_24"); } }
        internal static System.Drawing.Bitmap users_family_shadow_32 { get { return Image("users_family_shadow_32"); } }
        internal static System.Drawing.Bitmap users_into_16_plain { get { return Image("users_into_16_plain"); } }
        internal static System.Drawing.Bitmap view_16_plain { get { return Image("view_16_plain"); } }
        internal static System.Drawing.Bitmap warning_16_shadow { get { return Image("warning_16_shadow"); } }
        internal static System.Drawing.Bitmap wine_red_glass { get { return Image("wine_red_glass"); } }
        internal static System.Drawing.Bitmap workplace_16_plain { get { return Image("workplace_16_plain"); } }
        internal static System.Drawing.Bitmap money_envelope_plain_16 { get { return Image("money_envelope_plain_16"); } }
        internal static System.Drawing.Bitmap noteOK_128_plain { get { return Image("noteOK_128_plain"); } }
        internal static System.Drawing.Bitmap users1_shadow_24 { get { return Image("users1_shadow_24"); } }
        internal static System.Drawing.Bitmap usersPref_128_Plain { get { return Image("usersPref_128_Plain"); } }
        internal static System.Drawing.Bitmap users_into { get { return Image("users_into"); } }
    }
}
