/*
 * Defines a bitmap font for text drawn from the font_bn45 resource. Its constructor registers a
 * table of glyph keys through AddGlyph, and its Process override rewrites punctuation into
 * characters that table contains. Keys are strings rather than single characters, so the table
 * holds Latin, accented, kana and kanji characters, bracketed names such as [V2] and [Trophy1A],
 * and escaped square brackets. Process runs the base processing first, then three compiled regexes
 * in a fixed order. Word-adjacent triple periods become ⋯, remaining period runs and middle dots
 * become ･, and a middle dot followed by a space collapses into a period.
 */
using System;
using System.Text.RegularExpressions;

namespace PetEdit.Fonts
{
    /// <summary>
    /// The constructor is internal, so instances can only be created from within this assembly.
    /// </summary>
    class BN45Font : BitmapFont
    {
        private static readonly Regex EllipsisRegex =
            new Regex(@"(?<=[\w'\u0022](\.\.\.)*)(\.\.\.)|(\.\.\.)(?=(\.\.\.)*[\w'\u0022])", RegexOptions.Compiled);

        /// <summary>
        /// Matches each period that has another period directly before or after it, plus any U+00B7
        /// or U+FF65 middle dot, one character per match. A lone period such as the one ending
        /// "Hi." does not match, while "a ... b" becomes "a ･･･ b" and "ok.." becomes "ok･･".
        /// U+30FB is not in this set.
        /// </summary>
        private static readonly Regex MiddleDotRegex =
            new Regex(@"\.(?=\.)|(?<=\.)\.|[·\uFF65]", RegexOptions.Compiled);
        
        /// <summary>
        /// Matches U+FF65, U+30FB or U+00B7 followed by one required space, with one optional space
        /// before it. The whole match, spaces included, becomes a single period, so "A ･ B" turns
        /// into "A.B" and "x･ y" into "x.y". A middle dot with no space after it is left alone,
        /// which is the only way U+30FB is left in place, since no glyph is registered for it.
        /// </summary>
        private static readonly Regex PeriodRegex =
            new Regex(@" ?[\uFF65\u30FB·] ", RegexOptions.Compiled);

        /// <summary>
        /// Each step works on the previous step's result. The ellipsis step must come before
        /// MiddleDotRegex: that regex turns every period in a run of two or more into ･, which
        /// would leave no triple periods for EllipsisRegex to find. PeriodRegex runs last, so it
        /// also sees the ･ characters produced from period runs. All three replacement characters,
        /// ⋯, ･ and ., are registered below, so the rewritten text stays within the glyph table.
        /// </summary>
        public override string Process(string text)
        {
            // The regexes operate on whatever the base processing returns, not on the raw input.
            text = base.Process(text);
            text = EllipsisRegex.Replace(text, "⋯");
            text = MiddleDotRegex.Replace(text, "･");
            text = PeriodRegex.Replace(text, ".");

            return text;
        }
        
        /// <summary>
        /// The base constructor receives the bitmap resource and the layout numbers; the body then
        /// registers the glyph table. Each AddGlyph call pairs a key with the next index, running
        /// without gaps from 0 for the space to 433, and with a value between 1 and 11. That value
        /// is always below the 12 passed as cell width. Letters and most symbols use 7 or 8, the
        /// ligatures Œ, œ, Æ and æ use 10, and every kana and kanji entry uses 11.
        /// </summary>
        internal BN45Font()
            : base(
                Properties.Resources.font_bn45,
                12, // Cell width.
                12, // Cell height (do not adjust).
                1,  // Cell padding.
                14)  // Line height.
        {
            // Index 0 is the space; digits 0 to 9 follow at 1 to 10, then A to Z at 11 to 36.
            AddGlyph(@" ", 0, 7);
            AddGlyph(@"0", 1, 8);
            AddGlyph(@"1", 2, 8);
            AddGlyph(@"2", 3, 8);
            AddGlyph(@"3", 4, 8);
            AddGlyph(@"4", 5, 8);
            AddGlyph(@"5", 6, 8);
            AddGlyph(@"6", 7, 8);
            AddGlyph(@"7", 8, 8);
            AddGlyph(@"8", 9, 8);
            AddGlyph(@"9", 10, 8);
            AddGlyph(@"A", 11, 8);
            AddGlyph(@"B", 12, 8);
            AddGlyph(@"C", 13, 8);
            AddGlyph(@"D", 14, 8);
            AddGlyph(@"E", 15, 8);
            AddGlyph(@"F", 16, 8);
            AddGlyph(@"G", 17, 8);
            AddGlyph(@"H", 18, 8);
            AddGlyph(@"I", 19, 7);
            AddGlyph(@"J", 20, 8);
            AddGlyph(@"K", 21, 8);
            AddGlyph(@"L", 22, 8);
            AddGlyph(@"M", 23, 8);
            AddGlyph(@"N", 24, 8);
            AddGlyph(@"O", 25, 8);
            AddGlyph(@"P", 26, 8);
            AddGlyph(@"Q", 27, 8);
            AddGlyph(@"R", 28, 8);
            AddGlyph(@"S", 29, 8);
            AddGlyph(@"T", 30, 8);
            AddGlyph(@"U", 31, 8);
            AddGlyph(@"V", 32, 8);
            AddGlyph(@"W", 33, 8);
            AddGlyph(@"X", 34, 8);
            AddGlyph(@"Y", 35, 8);
            AddGlyph(@"Z", 36, 8);
            AddGlyph(@"*", 37, 8);
            AddGlyph(@"a", 38, 8);
            AddGlyph(@"b", 39, 7);
            AddGlyph(@"c", 40, 7);
            AddGlyph(@"d", 41, 7);
            AddGlyph(@"e", 42, 8);
            AddGlyph(@"f", 43, 6);
            AddGlyph(@"g", 44, 7);
            AddGlyph(@"h", 45, 7);
            AddGlyph(@"i", 46, 5);
            AddGlyph(@"j", 47, 5);
            AddGlyph(@"k", 48, 7);
            // l has the smallest value of the lowercase letters, with i and j at 5.
            AddGlyph(@"l", 49, 4);
            AddGlyph(@"m", 50, 8);
            AddGlyph(@"n", 51, 7);
            AddGlyph(@"o", 52, 7);
            AddGlyph(@"p", 53, 7);
            AddGlyph(@"q", 54, 7);
            AddGlyph(@"r", 55, 7);
            AddGlyph(@"s", 56, 7);
            AddGlyph(@"t", 57, 6);
            AddGlyph(@"u", 58, 7);
            AddGlyph(@"v", 59, 8);
            AddGlyph(@"w", 60, 8);
            AddGlyph(@"x", 61, 8);
            AddGlyph(@"y", 62, 7);
            AddGlyph(@"z", 63, 8);
            // Bracketed keys like this one are multi-character strings, registered the same way as
            // single characters.
            AddGlyph(@"[V2]", 64, 8);
            AddGlyph(@"[V3]", 65, 8);
            AddGlyph(@"[V4]", 66, 8);
            AddGlyph(@"[V5]", 67, 8);
            AddGlyph(@"Œ", 68, 10);
            AddGlyph(@"œ", 69, 10);
            AddGlyph(@"Ÿ", 70, 8);
            AddGlyph(@"¡", 71, 8);
            AddGlyph(@"¼", 72, 8);
            AddGlyph(@"½", 73, 8);
            AddGlyph(@"¾", 74, 8);
            AddGlyph(@"À", 75, 8);
            AddGlyph(@"Á", 76, 8);
            AddGlyph(@"Â", 77, 8);
            AddGlyph(@"Ã", 78, 8);
            AddGlyph(@"Ä", 79, 8);
            AddGlyph(@"Å", 80, 8);
            AddGlyph(@"Æ", 81, 10);
            AddGlyph(@"Ç", 82, 8);
            AddGlyph(@"È", 83, 8);
            AddGlyph(@"É", 84, 8);
            AddGlyph(@"Ê", 85, 8);
            AddGlyph(@"Ë", 86, 8);
            AddGlyph(@"Ì", 87, 7);
            AddGlyph(@"Í", 88, 7);
            AddGlyph(@"Î", 89, 7);
            AddGlyph(@"Ï", 90, 7);
            AddGlyph(@"Ð", 91, 8);
            AddGlyph(@"Ñ", 92, 8);
            AddGlyph(@"Ò", 93, 8);
            AddGlyph(@"Ó", 94, 8);
            AddGlyph(@"Ô", 95, 8);
            AddGlyph(@"Õ", 96, 8);
            AddGlyph(@"Ö", 97, 8);
            // [×] here and the plain × at index 148 are separate keys with separate indices.
            AddGlyph(@"[×]", 98, 8);
            AddGlyph(@"Ø", 99, 8);
            AddGlyph(@"Ù", 100, 8);
            AddGlyph(@"Ú", 101, 8);
            AddGlyph(@"Û", 102, 8);
            AddGlyph(@"Ü", 103, 8);
            AddGlyph(@"Ý", 104, 8);
            AddGlyph(@"Þ", 105, 8);
            AddGlyph(@"ß", 106, 8);
            AddGlyph(@"à", 107, 8);
            AddGlyph(@"á", 108, 8);
            AddGlyph(@"â", 109, 8);
            AddGlyph(@"ã", 110, 8);
            AddGlyph(@"ä", 111, 8);
            AddGlyph(@"å", 112, 8);
            AddGlyph(@"æ", 113, 10);
            AddGlyph(@"ç", 114, 7);
            AddGlyph(@"è", 115, 8);
            AddGlyph(@"é", 116, 8);
            AddGlyph(@"ê", 117, 8);
            AddGlyph(@"ë", 118, 8);
            AddGlyph(@"ì", 119, 5);
            AddGlyph(@"í", 120, 5);
            AddGlyph(@"î", 121, 5);
            AddGlyph(@"ï", 122, 5);
            AddGlyph(@"ð", 123, 7);
            AddGlyph(@"ñ", 124, 7);
            AddGlyph(@"ò", 125, 7);
            AddGlyph(@"ó", 126, 7);
            AddGlyph(@"ô", 127, 7);
            AddGlyph(@"õ", 128, 7);
            AddGlyph(@"ö", 129, 7);
            AddGlyph(@"÷", 130, 8);
            AddGlyph(@"ø", 131, 7);
            AddGlyph(@"ù", 132, 7);
            AddGlyph(@"ú", 133, 7);
            AddGlyph(@"û", 134, 7);
            AddGlyph(@"ü", 135, 7);
            AddGlyph(@"ý", 136, 7);
            AddGlyph(@"þ", 137, 7);
            AddGlyph(@"ÿ", 138, 7);
            AddGlyph(@"[XX]", 139, 8);
            AddGlyph(@"[EX]", 140, 8);
            AddGlyph(@"¿", 141, 8);
            // These five katakana are registered apart from the hiragana block that begins at
            // index 189.
            AddGlyph(@"ュ", 142, 11);
            AddGlyph(@"ヴ", 143, 11);
            AddGlyph(@"ッ", 144, 11);
            AddGlyph(@"ョ", 145, 11);
            AddGlyph(@"ャ", 146, 11);
            AddGlyph(@"-", 147, 8);
            AddGlyph(@"×", 148, 8);
            AddGlyph(@"=", 149, 8);
            AddGlyph(@":", 150, 8);
            AddGlyph(@"%", 151, 8);
            AddGlyph(@"?", 152, 8);
            AddGlyph(@"+", 153, 8);
            AddGlyph(@"█", 154, 7);
            AddGlyph(@"[bat]", 155, 8);
            AddGlyph(@"[-]", 156, 8);
            AddGlyph(@"!", 157, 8);
            AddGlyph(@"[SP]", 158, 8);
            AddGlyph(@"[DS]", 159, 8);
            AddGlyph(@"&", 160, 8);
            // Comma, the halfwidth ideographic full stop ｡ and the period have different values,
            // 7, 5 and 5.
            AddGlyph(@",", 161, 7);
            AddGlyph(@"｡", 162, 5);
            // The period and ･ at 163 and 164 are the characters PeriodRegex and MiddleDotRegex
            // write, so Process output relies on these two entries.
            AddGlyph(@".", 163, 5);
            AddGlyph(@"･", 164, 8);
            AddGlyph(@";", 165, 7);
            AddGlyph(@"'", 166, 7);
            AddGlyph(@"""", 167, 7);
            AddGlyph(@"~", 168, 8);
            AddGlyph(@"/", 169, 7);
            AddGlyph(@"(", 170, 7);
            AddGlyph(@")", 171, 7);
            AddGlyph(@"｢", 172, 7);
            AddGlyph(@"｣", 173, 7);
            AddGlyph(@"α", 174, 8);
            AddGlyph(@"β", 175, 8);
            AddGlyph(@"Ω", 176, 8);
            AddGlyph(@"■", 177, 8);
            AddGlyph(@"_", 178, 8);
            AddGlyph(@"[z]", 179, 7);
            AddGlyph(@"[S]", 180, 8);
            AddGlyph(@"[M]", 181, 8);
            AddGlyph(@"[G]", 182, 8);
            // [1px] is the only entry with a value of 1.
            AddGlyph(@"[1px]", 183, 1);
            AddGlyph(@"[MB]", 184, 8);
            AddGlyph(@"[Trophy1A]", 185, 8);
            AddGlyph(@"[Trophy1B]", 186, 8);
            AddGlyph(@"[Trophy2A]", 187, 8);
            AddGlyph(@"[Trophy2B]", 188, 8);
            // The hiragana run lasts from here to ゃ at index 262, with the kanji 究 and 研 placed
            // inside it at 224 and 228.
            AddGlyph(@"こ", 189, 11);
            AddGlyph(@"か", 190, 11);
            AddGlyph(@"せ", 191, 11);
            AddGlyph(@"そ", 192, 11);
            AddGlyph(@"す", 193, 11);
            AddGlyph(@"さ", 194, 11);
            AddGlyph(@"し", 195, 11);
            AddGlyph(@"つ", 196, 11);
            AddGlyph(@"と", 197, 11);
            AddGlyph(@"て", 198, 11);
            AddGlyph(@"た", 199, 11);
            AddGlyph(@"ち", 200, 11);
            AddGlyph(@"ね", 201, 11);
            AddGlyph(@"の", 202, 11);
            AddGlyph(@"な", 203, 11);
            AddGlyph(@"ぬ", 204, 11);
            AddGlyph(@"に", 205, 11);
            AddGlyph(@"へ", 206, 11);
            AddGlyph(@"ふ", 207, 11);
            AddGlyph(@"ほ", 208, 11);
            AddGlyph(@"は", 209, 11);
            AddGlyph(@"ひ", 210, 11);
            AddGlyph(@"め", 211, 11);
            AddGlyph(@"む", 212, 11);
            AddGlyph(@"み", 213, 11);
            AddGlyph(@"も", 214, 11);
            AddGlyph(@"ま", 215, 11);
            AddGlyph(@"ゆ", 216, 11);
            AddGlyph(@"よ", 217, 11);
            AddGlyph(@"や", 218, 11);
            AddGlyph(@"る", 219, 11);
            AddGlyph(@"ら", 220, 11);
            AddGlyph(@"り", 221, 11);
            AddGlyph(@"ろ", 222, 11);
            AddGlyph(@"れ", 223, 11);
            AddGlyph(@"究", 224, 11);
            AddGlyph(@"ん", 225, 11);
            AddGlyph(@"を", 226, 11);
            AddGlyph(@"わ", 227, 11);
            AddGlyph(@"研", 228, 11);
            AddGlyph(@"げ", 229, 11);
            AddGlyph(@"ぐ", 230, 11);
            AddGlyph(@"ご", 231, 11);
            AddGlyph(@"が", 232, 11);
            AddGlyph(@"ぎ", 233, 11);
            AddGlyph(@"ぜ", 234, 11);
            AddGlyph(@"ず", 235, 11);
            AddGlyph(@"じ", 236, 11);
            AddGlyph(@"ぞ", 237, 11);
            AddGlyph(@"ざ", 238, 11);
            AddGlyph(@"で", 239, 11);
            AddGlyph(@"ど", 240, 11);
            AddGlyph(@"づ", 241, 11);
            AddGlyph(@"だ", 242, 11);
            AddGlyph(@"ぢ", 243, 11);
            AddGlyph(@"べ", 244, 11);
            AddGlyph(@"ば", 245, 11);
            AddGlyph(@"び", 246, 11);
            AddGlyph(@"ぼ", 247, 11);
            AddGlyph(@"ぶ", 248, 11);
            AddGlyph(@"ぽ", 249, 11);
            AddGlyph(@"ぷ", 250, 11);
            AddGlyph(@"ぴ", 251, 11);
            AddGlyph(@"ぺ", 252, 11);
            AddGlyph(@"ぱ", 253, 11);
            AddGlyph(@"ぅ", 254, 11);
            AddGlyph(@"ぁ", 255, 11);
            AddGlyph(@"ぃ", 256, 11);
            AddGlyph(@"ぉ", 257, 11);
            AddGlyph(@"ぇ", 258, 11);
            AddGlyph(@"ゅ", 259, 11);
            AddGlyph(@"ょ", 260, 11);
            AddGlyph(@"っ", 261, 11);
            AddGlyph(@"ゃ", 262, 11);
            // [Ω] is distinct from the plain Ω registered at index 176.
            AddGlyph(@"[Ω]", 263, 11);
            AddGlyph(@"←", 264, 11);
            AddGlyph(@"↓", 265, 11);
            AddGlyph(@"木", 266, 11);
            AddGlyph(@"[MB2]", 267, 11);
            AddGlyph(@"無", 268, 11);
            AddGlyph(@"現", 269, 11);
            AddGlyph(@"実", 270, 11);
            AddGlyph(@"[circle]", 271, 11);
            AddGlyph(@"[cross]", 272, 11);
            AddGlyph(@"#", 273, 7);
            // ⋯ is the character EllipsisRegex writes in place of word-adjacent triple periods.
            AddGlyph(@"⋯", 274, 8);
            AddGlyph(@"不", 275, 11);
            AddGlyph(@"止", 276, 11);
            AddGlyph(@"彩", 277, 11);
            // A verbatim string keeps the backslash, so this key is the two characters \ and [,
            // not a bare bracket, which keeps it apart from bracketed keys such as [V2]. Its
            // closing counterpart \] is at index 305.
            AddGlyph(@"\[", 278, 7);
            AddGlyph(@"父", 279, 11);
            AddGlyph(@"集", 280, 11);
            AddGlyph(@"院", 281, 11);
            AddGlyph(@"一", 282, 11);
            AddGlyph(@"二", 283, 11);
            AddGlyph(@"三", 284, 11);
            AddGlyph(@"四", 285, 11);
            AddGlyph(@"五", 286, 11);
            AddGlyph(@"六", 287, 11);
            AddGlyph(@"七", 288, 11);
            AddGlyph(@"八", 289, 11);
            AddGlyph(@"陽", 290, 11);
            AddGlyph(@"十", 291, 11);
            AddGlyph(@"百", 292, 11);
            AddGlyph(@"千", 293, 11);
            AddGlyph(@"万", 294, 11);
            AddGlyph(@"脳", 295, 11);
            AddGlyph(@"上", 296, 11);
            AddGlyph(@"下", 297, 11);
            AddGlyph(@"左", 298, 11);
            AddGlyph(@"右", 299, 11);
            AddGlyph(@"手", 300, 11);
            AddGlyph(@"足", 301, 11);
            AddGlyph(@"日", 302, 11);
            AddGlyph(@"目", 303, 11);
            AddGlyph(@"月", 304, 11);
            AddGlyph(@"\]", 305, 7);
            // The angle brackets, at 306 and 343, share the value 7 with the square-bracket and
            // parenthesis entries.
            AddGlyph(@"<", 306, 7);
            AddGlyph(@"人", 307, 11);
            AddGlyph(@"入", 308, 11);
            AddGlyph(@"出", 309, 11);
            AddGlyph(@"山", 310, 11);
            AddGlyph(@"口", 311, 11);
            AddGlyph(@"光", 312, 11);
            AddGlyph(@"電", 313, 11);
            AddGlyph(@"気", 314, 11);
            AddGlyph(@"助", 315, 11);
            AddGlyph(@"科", 316, 11);
            AddGlyph(@"次", 317, 11);
            AddGlyph(@"名", 318, 11);
            AddGlyph(@"前", 319, 11);
            AddGlyph(@"学", 320, 11);
            AddGlyph(@"校", 321, 11);
            AddGlyph(@"省", 322, 11);
            AddGlyph(@"祐", 323, 11);
            AddGlyph(@"室", 324, 11);
            AddGlyph(@"世", 325, 11);
            AddGlyph(@"界", 326, 11);
            AddGlyph(@"燃", 327, 11);
            AddGlyph(@"朗", 328, 11);
            AddGlyph(@"枚", 329, 11);
            AddGlyph(@"島", 330, 11);
            AddGlyph(@"悪", 331, 11);
            AddGlyph(@"路", 332, 11);
            AddGlyph(@"闇", 333, 11);
            AddGlyph(@"大", 334, 11);
            AddGlyph(@"小", 335, 11);
            AddGlyph(@"中", 336, 11);
            AddGlyph(@"自", 337, 11);
            AddGlyph(@"分", 338, 11);
            AddGlyph(@"間", 339, 11);
            AddGlyph(@"系", 340, 11);
            AddGlyph(@"花", 341, 11);
            AddGlyph(@"問", 342, 11);
            AddGlyph(@">", 343, 7);
            AddGlyph(@"$", 344, 8);
            AddGlyph(@"城", 345, 11);
            AddGlyph(@"王", 346, 11);
            AddGlyph(@"兄", 347, 11);
            AddGlyph(@"化", 348, 11);
            AddGlyph(@"行", 349, 11);
            AddGlyph(@"街", 350, 11);
            AddGlyph(@"屋", 351, 11);
            AddGlyph(@"水", 352, 11);
            AddGlyph(@"見", 353, 11);
            AddGlyph(@"終", 354, 11);
            AddGlyph(@"丁", 355, 11);
            AddGlyph(@"桜", 356, 11);
            AddGlyph(@"先", 357, 11);
            AddGlyph(@"生", 358, 11);
            AddGlyph(@"長", 359, 11);
            AddGlyph(@"今", 360, 11);
            AddGlyph(@"了", 361, 11);
            AddGlyph(@"点", 362, 11);
            AddGlyph(@"井", 363, 11);
            AddGlyph(@"子", 364, 11);
            AddGlyph(@"言", 365, 11);
            AddGlyph(@"太", 366, 11);
            AddGlyph(@"属", 367, 11);
            AddGlyph(@"風", 368, 11);
            AddGlyph(@"会", 369, 11);
            AddGlyph(@"性", 370, 11);
            AddGlyph(@"持", 371, 11);
            AddGlyph(@"時", 372, 11);
            AddGlyph(@"勝", 373, 11);
            AddGlyph(@"赤", 374, 11);
            AddGlyph(@"年", 375, 11);
            AddGlyph(@"火", 376, 11);
            AddGlyph(@"改", 377, 11);
            AddGlyph(@"計", 378, 11);
            AddGlyph(@"画", 379, 11);
            AddGlyph(@"体", 380, 11);
            AddGlyph(@"波", 381, 11);
            AddGlyph(@"回", 382, 11);
            AddGlyph(@"外", 383, 11);
            AddGlyph(@"地", 384, 11);
            AddGlyph(@"正", 385, 11);
            AddGlyph(@"造", 386, 11);
            AddGlyph(@"値", 387, 11);
            AddGlyph(@"合", 388, 11);
            AddGlyph(@"戦", 389, 11);
            AddGlyph(@"川", 390, 11);
            AddGlyph(@"秋", 391, 11);
            AddGlyph(@"原", 392, 11);
            AddGlyph(@"町", 393, 11);
            AddGlyph(@"所", 394, 11);
            AddGlyph(@"用", 395, 11);
            AddGlyph(@"金", 396, 11);
            AddGlyph(@"郎", 397, 11);
            AddGlyph(@"作", 398, 11);
            AddGlyph(@"数", 399, 11);
            AddGlyph(@"方", 400, 11);
            AddGlyph(@"社", 401, 11);
            AddGlyph(@"攻", 402, 11);
            AddGlyph(@"撃", 403, 11);
            AddGlyph(@"力", 404, 11);
            AddGlyph(@"同", 405, 11);
            AddGlyph(@"武", 406, 11);
            AddGlyph(@"何", 407, 11);
            AddGlyph(@"発", 408, 11);
            AddGlyph(@"少", 409, 11);
            AddGlyph(@"以", 410, 11);
            AddGlyph(@"白", 411, 11);
            AddGlyph(@"早", 412, 11);
            AddGlyph(@"暮", 413, 11);
            AddGlyph(@"面", 414, 11);
            AddGlyph(@"組", 415, 11);
            AddGlyph(@"後", 416, 11);
            AddGlyph(@"文", 417, 11);
            AddGlyph(@"字", 418, 11);
            AddGlyph(@"本", 419, 11);
            AddGlyph(@"階", 420, 11);
            AddGlyph(@"明", 421, 11);
            AddGlyph(@"才", 422, 11);
            AddGlyph(@"者", 423, 11);
            AddGlyph(@"立", 424, 11);
            // The iteration mark 々 and small ヶ are registered among the kanji rather than with the
            // kana blocks.
            AddGlyph(@"々", 425, 11);
            AddGlyph(@"ヶ", 426, 11);
            AddGlyph(@"連", 427, 11);
            AddGlyph(@"射", 428, 11);
            AddGlyph(@"綾", 429, 11);
            AddGlyph(@"切", 430, 11);
            AddGlyph(@"土", 431, 11);
            AddGlyph(@"炎", 432, 11);
            // This entry closes the table at index 433.
            AddGlyph(@"伊", 433, 11);
        }
    }
}
