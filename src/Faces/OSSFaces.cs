/*
 * Registers a readable alias for each face index from 0 through 65 of the faces_oss image
 * resource. It does this by subclassing FaceStrip and calling its AddFaceAlias once per index
 * inside the constructor. All the work happens at construction, so every alias is registered as
 * soon as an instance exists. The class adds no fields or state of its own.
 */
namespace PetEdit.Faces
{
    class OSSFaces : FaceStrip
    {

        /// <summary>
        /// The base receives the strip image plus 40, 48 and 0. The last argument equals the lowest
        /// index aliased below. From there the aliases run without gaps, written in groups of four
        /// separated by blank lines.
        /// </summary>
        internal OSSFaces() : base(Properties.Resources.faces_oss, 40, 48, 0) {
            AddFaceAlias(0, "Lan");
            AddFaceAlias(1, "Yai");
            AddFaceAlias(2, "Dex");
            AddFaceAlias(3, "MsMari");

            AddFaceAlias(4, "Masa");
            AddFaceAlias(5, "LordWily");
            AddFaceAlias(6, "Higsby");
            AddFaceAlias(7, "Chaud");

            AddFaceAlias(8, "Mayl");
            AddFaceAlias(9, "OrangeShirtBoy");
            AddFaceAlias(10, "Girl");
            AddFaceAlias(11, "BlueShirtBoy");

            AddFaceAlias(12, "Mom");
            AddFaceAlias(13, "MrMatch");
            AddFaceAlias(14, "OldMan");
            AddFaceAlias(15, "Woman");

            AddFaceAlias(16, "Man");
            AddFaceAlias(17, "YoungWoman");
            AddFaceAlias(18, "PigtailsGirl");
            AddFaceAlias(19, "SternMan");

            AddFaceAlias(20, "OldWoman");
            AddFaceAlias(21, "MetrolineMan");
            AddFaceAlias(22, "Sal");
            AddFaceAlias(23, "DrFroid");

            AddFaceAlias(24, "MsMadd");
            AddFaceAlias(25, "MiddleAgedMan");
            AddFaceAlias(26, "MiddleAgedWoman");
            AddFaceAlias(27, "Scientist");

            AddFaceAlias(28, "Dad");
            AddFaceAlias(29, "Yahoot");
            AddFaceAlias(30, "CountZap");
            AddFaceAlias(31, "Miyu");

            AddFaceAlias(32, "MomWithMakeup");
            AddFaceAlias(33, "Maid");
            AddFaceAlias(34, "Luna");
            AddFaceAlias(35, "Bud");

            AddFaceAlias(36, "Zack");
            AddFaceAlias(37, "Goodall");
            AddFaceAlias(38, "MegaMan");
            AddFaceAlias(39, "WoodMan");

            AddFaceAlias(40, "MrProg");
            AddFaceAlias(41, "FireMan");
            AddFaceAlias(42, "NumberMan");
            AddFaceAlias(43, "Glide");

            AddFaceAlias(44, "Roll");
            AddFaceAlias(45, "NormalNaviYellow");
            AddFaceAlias(46, "NormalNaviPink");
            AddFaceAlias(47, "StoneMan");

            AddFaceAlias(48, "IceMan");
            AddFaceAlias(49, "ColorMan");
            AddFaceAlias(50, "ProtoMan");
            AddFaceAlias(51, "ElecMan");

            AddFaceAlias(52, "BombMan");
            AddFaceAlias(53, "EvilNavi");
            AddFaceAlias(54, "GutsMan");
            AddFaceAlias(55, "MagicMan");

            AddFaceAlias(56, "CorruptMrProg");
            AddFaceAlias(57, "SFMegaMan");
            AddFaceAlias(58, "HarpNote");
            AddFaceAlias(59, "ClockMan");

            AddFaceAlias(60, "SFMegaManNoEyes");
            AddFaceAlias(61, "OmegaXis");
            AddFaceAlias(62, "SFMegaMan2");
            AddFaceAlias(63, "OmegaXis2");

            // Saving and MegaMan2 close the range at 65, so the final group holds two entries
            // instead of four.
            AddFaceAlias(64, "Saving");
            AddFaceAlias(65, "MegaMan2");
        }
    }
}
