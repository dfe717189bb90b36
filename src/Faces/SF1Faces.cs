/*
 * Registers readable aliases for faces in the faces_sf1 image resource. Like the other strip, it
 * calls FaceStrip's AddFaceAlias from the constructor, but its indices are sparse, running from 90
 * up to 655. Most indices advance by five, with a few one-step entries and some skipped slots. An
 * alias therefore maps to a fixed index, not to its position in the call order. Several names also
 * used by the other strip, such as Luna, Bud, Zack and MegaMan, are registered here on this
 * instance with different indices.
 */
namespace PetEdit.Faces
{
    class SF1Faces : FaceStrip
    {

        /// <summary>
        /// The base gets 40, 48 and 90. The value 90 is also the first index aliased below, just as
        /// 0 is for the other strip.
        /// </summary>
        internal SF1Faces() : base(Properties.Resources.faces_sf1, 40, 48, 90) {
            AddFaceAlias(90, "Geo");
            // GeoHappy takes 91, one above Geo at 90. GeoVisualizerHappy at 241 and
            // GeoNoVisualizerHappy at 246 use the same one-step pairing, while the other entries
            // step by five.
            AddFaceAlias(91, "GeoHappy");
            AddFaceAlias(95, "Kelvin");
            AddFaceAlias(100, "Hope");

            AddFaceAlias(105, "AaronBoreal");
            AddFaceAlias(110, "Sonia");
            AddFaceAlias(115, "Luna");
            AddFaceAlias(120, "Bud");

            AddFaceAlias(125, "Zack");
            AddFaceAlias(130, "BobCopper");
            AddFaceAlias(135, "TomDubius");
            AddFaceAlias(140, "MitchShepar");

            AddFaceAlias(145, "KenSuther");
            AddFaceAlias(150, "Pat");
            AddFaceAlias(155, "LegendaryMasterShin");
            AddFaceAlias(160, "ChrysGolds");

            AddFaceAlias(165, "LittleBoy");
            AddFaceAlias(170, "Boy");
            AddFaceAlias(175, "LittleGirl");
            AddFaceAlias(180, "Girl");

            AddFaceAlias(185, "Man");
            AddFaceAlias(190, "Woman");
            AddFaceAlias(195, "OldMan");
            AddFaceAlias(200, "OldWoman");

            AddFaceAlias(205, "Worker");
            AddFaceAlias(210, "BusinessMan");
            AddFaceAlias(215, "SpaceSuitWhite");
            AddFaceAlias(220, "SpaceSuitGeo");

            AddFaceAlias(225, "SpaceSuitLuna");
            AddFaceAlias(230, "SpaceSuitBud");
            AddFaceAlias(235, "SpaceSuitZack");
            AddFaceAlias(240, "GeoVisualizer");

            AddFaceAlias(241, "GeoVisualizerHappy");
            AddFaceAlias(245, "GeoNoVisualizer");
            AddFaceAlias(246, "GeoNoVisualizerHappy");
            AddFaceAlias(250, "VaughnPlatz");

            AddFaceAlias(255, "VeilPlatz");
            AddFaceAlias(260, "ProfSnake");
            AddFaceAlias(265, "Rey");
            AddFaceAlias(270, "BrotherAaron");

            AddFaceAlias(275, "BrotherLucian");
            AddFaceAlias(280, "BrotherToasty");
            AddFaceAlias(285, "BrotherNero");
            AddFaceAlias(290, "BrotherBea");

            AddFaceAlias(295, "BrotherLisbeth");
            AddFaceAlias(300, "Aaron");
            AddFaceAlias(305, "Lucian");
            AddFaceAlias(310, "ClaudPincer");

            AddFaceAlias(315, "DamianWolfe");
            AddFaceAlias(320, "JeanCouronneXIV");
            AddFaceAlias(325, "MargraveRymer");
            AddFaceAlias(330, "Principal");

            // The list jumps from Principal at 330 to MegaMan at 425. The indices in between get
            // no alias from this class.
            AddFaceAlias(425, "MegaMan");
            AddFaceAlias(430, "OmegaXis");
            AddFaceAlias(435, "TaurusFire");
            AddFaceAlias(440, "CygnusWing");

            AddFaceAlias(445, "HarpNote");
            AddFaceAlias(450, "LibraScales");
            AddFaceAlias(455, "QueenOphiuca");
            AddFaceAlias(460, "GeminiSparkWhite");

            AddFaceAlias(465, "GeminiSparkBlack");
            // Index 470 is passed over, so CancerBubble follows GeminiSparkBlack at 475. Indices
            // 535 and 595 are likewise skipped further down.
            AddFaceAlias(475, "CancerBubble");
            AddFaceAlias(480, "WolfWoods");
            AddFaceAlias(485, "CrownThunder");

            AddFaceAlias(490, "PegasusMagic");
            AddFaceAlias(495, "LeoKingdom");
            AddFaceAlias(500, "DragonSky");
            AddFaceAlias(505, "Taurus");

            AddFaceAlias(510, "Cygnus");
            AddFaceAlias(515, "Lyra");
            AddFaceAlias(520, "Libra");
            AddFaceAlias(525, "Ophiuca");

            AddFaceAlias(530, "Gemini");
            AddFaceAlias(540, "Cepheus");
            AddFaceAlias(545, "Jammer");
            AddFaceAlias(550, "MrHertz");

            AddFaceAlias(555, "CommonNavi");
            AddFaceAlias(560, "SpeedNavi");
            AddFaceAlias(565, "FighterNavi");
            AddFaceAlias(570, "TruckNavi");

            AddFaceAlias(575, "PropellerMan");
            AddFaceAlias(580, "KeyMan");
            AddFaceAlias(585, "PitcherMan");
            AddFaceAlias(590, "ThermoMan");

            AddFaceAlias(600, "QuizSheet");
            AddFaceAlias(605, "InfoNavi");
            AddFaceAlias(610, "ShovelMan");
            AddFaceAlias(615, "TraderMan");

            AddFaceAlias(620, "MegaManEXE");
            AddFaceAlias(625, "PegasusMagicShadow");
            AddFaceAlias(630, "LeoKingdomShadow");
            AddFaceAlias(635, "DragonSkyShadow");

            // The last group ends at 655, the highest index this strip aliases. Any index added
            // later needs its own AddFaceAlias call here.
            AddFaceAlias(640, "MrHertzGold");
            AddFaceAlias(645, "IcePegasusMegaMan");
            AddFaceAlias(650, "FireLeoMegaMan");
            AddFaceAlias(655, "GreenDragonMegaMan");
        }
    }
}
