/*
 * Builds, when constructed, a table that maps study identifiers to fixed descriptions made of
 * resource text: a long name, a short name and one label per output. The constructor calls
 * LoadDefinitions, which walks StudyList.Values and asks Describe for each study. Describe picks a
 * case by the study's integer value and passes resource ids to Study, which looks up each text
 * through Text and counts the outputs. Only descriptions with a non-zero output count are kept.
 * After that, the int indexer reads the table and returns a fresh default description for any
 * study not stored, and SaveToFile writes study names with their output counts to a text file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;

namespace HelperUtility
{
    /// <summary>
    /// An instance holds no state beyond its table, so each new instance repeats every Describe
    /// call and text lookup.
    /// </summary>
    class StudyDefinition
    {
        /// <summary>
        /// Filled once by the constructor and only read afterwards, by GetDefinition and
        /// SaveToFile; holds only entries whose OutCnt was non-zero when loaded.
        /// </summary>
        Dictionary<TNewStudies, StudyDefFixed> definitions = new Dictionary<TNewStudies, StudyDefFixed>();

        /// <summary>
        /// Returns the stored description when there is one; otherwise it builds a new
        /// StudyDefFixed that is not added to the table, so unknown studies raise no error and each
        /// miss yields a separate object.
        /// </summary>
        StudyDefFixed GetDefinition (TNewStudies study)
        {
            if (definitions.ContainsKey(study)) return definitions[study];
            return new StudyDefFixed();
        }

        void LoadDefinitions ()
        {
            // StudyList gives each number once, so a number several member names share is added
            // once.
            foreach (TNewStudies study in StudyList.Values)
            {
                StudyDefFixed definition = new StudyDefFixed();
                definition.OutCnt = 0;
                definition = Describe(study);
                // This check keeps out whatever Describe returns without Study having set its
                // count. Every explicit case passes at least one output id, so each listed study
                // that StudyList yields is stored.
                if (definition.OutCnt != 0) definitions.Add(study, definition);
            }
        }

        /// <summary>
        /// Every name and output label goes through this lookup by numeric id, so the texts are
        /// fixed in the table when it is built rather than read on each access.
        /// </summary>
        static string Text (int id)
        {
            return StringResources.Strings.Get(id);
        }

        /// <summary>
        /// The first two ints are the resource ids of the long and short name, and every later int
        /// is one output label. For example, Study(study, 157390, 157428, 83896, 83956) gives
        /// OutCnt 2 and OutDesc holding the texts for 83896 and then 83956. The count is stored as
        /// a byte, so a call must pass at most 255 outputs; the longest call here passes five.
        /// </summary>
        static StudyDefFixed Study (TNewStudies study, int longName, int shortName, params int[] outputs)
        {
            StudyDefFixed definition = new StudyDefFixed();
            definition.StdId = study;
            definition.LongName = Text(longName);
            definition.ShortName = Text(shortName);
            definition.OutCnt = (byte)outputs.Length;
            // OutDesc keeps the argument order, so the label for output i is the i-th id after the
            // short name.
            definition.OutDesc = outputs.Select(id => Text(id)).ToArray();
            return definition;
        }

        /// <summary>
        /// Maps a study's integer value to its resource ids. Cases are grouped in numeric blocks,
        /// from 10001 up to 34005. A few cases use named enum members instead of numbers, and C#
        /// requires those values to differ from every numeric label. Values not listed fall to the
        /// default case, which returns a description that Study never filled.
        /// </summary>
        static StudyDefFixed Describe (TNewStudies study)
        {
            // Switching on the int lets the cases be written as raw numbers and accepts any value
            // cast to TNewStudies, including undefined ones.
            switch ((int)study)
            {
                // Many cases pass the same id as the short name and the single output, for example
                // 152892 twice for 13001, so the short name doubles as the output label.
                case 10001: return Study(study, 152012, 152052, 152070);
                case 10002: return Study(study, 20562, 70140, 70140);
                case 10003: return Study(study, 152090, 152138, 152164);
                case 10004: return Study(study, 152192, 152236, 152236);
                case 10005: return Study(study, 152246, 152306, 152330);
                case 10007: return Study(study, 160178, 160222, 160222);

                // Studies can share labels: 11002 repeats the outputs of 11001 (83956, 152414) in
                // the same order and adds 83896 as a third, giving OutCnt 2 and 3.
                case 11001: return Study(study, 152346, 152400, 83956, 152414);
                case 11002: return Study(study, 152430, 152494, 83956, 152414, 83896);
                case 11003: return Study(study, 152508, 70322, 70322);

                case 12001: return Study(study, 20832, 70348, 152578, 152592);
                case 12002: return Study(study, 20920, 70386, 79546, 79534);
                case 12003: return Study(study, 152606, 152638, 152578, 152658, 152592);
                case 12004: return Study(study, 20996, 152674, 152694);
                case 12005: return Study(study, 21030, 152708, 38624, 38584);
                case 12006: return Study(study, 21172, 152724, 79546, 70140, 79534);
                case 12007: return Study(study, 21252, 152750, 38584, 152414, 38624);
                case 12008: return Study(study, 152782, 152816, 152578, 152592);
                case 12009: return Study(study, 80474, 152836, 152578, 152592);

                case 13001: return Study(study, 152862, 152892, 152892);
                case 13002: return Study(study, 152918, 152918, 152954);
                case 13003: return Study(study, 21552, 70678, 70678);
                case 13004: return Study(study, 152972, 70724, 70724);
                case 13005: return Study(study, 21576, 70774, 70774);
                case 13006: return Study(study, 152998, 70820, 70820);
                case 13007: return Study(study, 153024, 70870, 70870);
                case 13008: return Study(study, 153066, 70916, 70916);
                case 13009: return Study(study, 153110, 70966, 70966);
                case 13010: return Study(study, 153156, 71020, 71020);
                case 13011: return Study(study, 153204, 153226, 153226);
                case 13012: return Study(study, 153240, 153266, 153266);
                case 13013: return Study(study, 153284, 153304, 153304);
                case 13014: return Study(study, 153322, 153340, 153340);
                case 13015: return Study(study, 21788, 71290, 71290);
                case 13016: return Study(study, 21850, 71378, 71378);
                case 13017: return Study(study, 21894, 71460, 71460);
                case 13018: return Study(study, 21944, 71546, 71546);
                case 13019: return Study(study, 21996, 71640, 71640);
                case 13020: return Study(study, 22034, 71710, 71710);
                case 13021: return Study(study, 153356, 153390, 153390);
                case 13022: return Study(study, 153420, 153452, 153452);

                case 14001: return Study(study, 22072, 71780, 71780);
                case 14002: return Study(study, 153480, 153538, 153538);
                case 14003: return Study(study, 153568, 153618, 153618);
                case 14004: return Study(study, 153648, 153690, 153690);
                case 14005: return Study(study, 153716, 153752, 153752);
                case 14006: return Study(study, 153784, 72038, 72038);
                case 14007: return Study(study, 153814, 153844, 153844);
                case 14008: return Study(study, 153872, 153902, 153902);
                case 14009: return Study(study, 153930, 153960, 153960);
                // The same id is passed as both long and short name here, so both names show the
                // same text.
                case 14010: return Study(study, 154060, 154060, 154090);
                case 14011: return Study(study, 154116, 154152, 154152);
                case 14012: return Study(study, 154186, 154220, 154220);
                case 14013: return Study(study, 154250, 154288, 154288);
                case 14014: return Study(study, 154362, 154404, 154404);
                case 14015: return Study(study, 154434, 72550, 72550);
                case 14016: return Study(study, 154466, 72608, 72608);
                case 14017: return Study(study, 154494, 154534, 154534);
                case 14018: return Study(study, 154544, 154586, 154586);
                case 14019: return Study(study, 154596, 154630, 154630);
                case 14020: return Study(study, 22214, 154650, 154650);
                case 14021: return Study(study, 22338, 154672, 154672);
                case 14022: return Study(study, 154696, 72898, 154718, 154732);
                case 14023: return Study(study, 154746, 154782, 154782);
                case 14024: return Study(study, 22410, 72982, 72982);
                case 14025: return Study(study, 154810, 154846, 154846);
                case 14026: return Study(study, 154874, 154910, 154910);
                case 14027: return Study(study, 22698, 154938, 154938);
                case 14028: return Study(study, 153988, 154026, 154026);
                case 14029: return Study(study, 22108, 154322, 154322);

                case 15001: return Study(study, 73162, 154964, 154964);
                case 15002: return Study(study, 73224, 154992, 154992);
                case 15003: return Study(study, 155084, 155116, 155116);
                case 15004: return Study(study, 155140, 155176, 155176);
                case 15005: return Study(study, 155204, 155248, 155248);
                case 15006: return Study(study, 155286, 155336, 155336);
                case 15007: return Study(study, 155380, 155418, 155418);
                case 15008: return Study(study, 155452, 155502, 155502);
                case 15009: return Study(study, 155532, 155578, 155578);
                case 15010: return Study(study, 155610, 155654, 155654);
                case 15011: return Study(study, 73282, 155018, 155018);
                case 15012: return Study(study, 73360, 155052, 155052);

                case 16001: return Study(study, 155684, 73886, 155726, 155736, 73886);
                case 16002: return Study(study, 155746, 73908, 73908);
                case 16003: return Study(study, 22812, 155802, 155802);

                case 20001: return Study(study, 22938, 73960, 73960, 70140);
                case 20002: return Study(study, 22994, 73982, 73982);
                case 20003: return Study(study, 23154, 74004, 74004, 70140);
                case 20004: return Study(study, 155826, 155880, 155880, 155898);
                case 20005: return Study(study, 155924, 155982, 155982, 156002);
                case 20006: return Study(study, 23230, 23230, 23230, 156030);

                case 21001: return Study(study, 156050, 156090, 156090);
                case 21002: return Study(study, 149636, 74150, 74150, 70140);
                case 21003: return Study(study, 23430, 23430, 156118, 156126);
                case 21004: return Study(study, 156134, 23354, 23354, 156184);
                case 21005: return Study(study, 156202, 156270, 156270, 156294);
                case 21006: return Study(study, 156312, 156350, 156374, 156390);
                case 21007: return Study(study, 23456, 156410, 156410);
                case 21008: return Study(study, 23492, 74340, 74340);
                case 21009: return Study(study, 23558, 74362, 74362);

                case 23001: return Study(study, 156434, 156466, 156466);
                case 23002: return Study(study, 74414, 74414, 74414, 70140);
                case 23003: return Study(study, 23634, 156488, 156488);
                case 23004: return Study(study, 156508, 156534, 156558, 156584);
                case 23005: return Study(study, 156614, 74490, 74490);

                case 24001: return Study(study, 156654, 156654, 156654);
                // The four ids after the short name give this study OutCnt 4.
                case 24002: return Study(study, 156708, 156708, 38544, 38624, 38584, 38500);
                case 24003: return Study(study, 160124, 74632, 74632);
                case 24004: return Study(study, 23804, 74644, 74644);
                case 24005: return Study(study, 156734, 156788, 78064, 78074);
                case 24006: return Study(study, 23858, 74718, 74718);
                case 24007: return Study(study, 156678, 156678, 156678);
                case 24008: return Study(study, 156816, 74842, 74842);
                // Five output ids follow the two name ids, so this study gets OutCnt 5, the
                // largest count in this switch.
                case (int)TNewStudies.Ichimoku_Cloud: return Study(study, 156882, 156922, 156958, 156982, 157004, 157038, 157072);

                case 27001: return Study(study, 157098, 157130, 157130);
                case 27002: return Study(study, 157156, 74918, 74918);
                case 27003: return Study(study, 157180, 74964, 74964);
                case 27004: return Study(study, 157204, 157236, 157236);
                case 27005: return Study(study, 157270, 157308, 157308);
                case 27006: return Study(study, 157348, 157378, 157378);

                case 28001: return Study(study, 157390, 157428, 83896, 83956);
                case 28002: return Study(study, 157448, 157484, 83896, 83956);
                case 28003: return Study(study, 157502, 157538, 78064, 78074);
                case 28004: return Study(study, 157566, 75256, 157592);
                case 28005: return Study(study, 157616, 157650, 78064, 78074);
                case 28006: return Study(study, 157680, 157730, 78064, 78074);
                case 28007: return Study(study, 157752, 157786, 83896, 83956);
                case 28008: return Study(study, 24612, 157806, 157818);
                case 28009: return Study(study, 81514, 157832, 157848, 157860);

                // Most of the 29xxx cases share the output pair 78064 and 78074 and so report the
                // same two labels. The exceptions are 29015 and 29016, which have one output each,
                // and 29017, which has four.
                case 29001: return Study(study, 157872, 157922, 78064, 78074);
                case 29002: return Study(study, 157948, 157998, 78064, 78074);
                case 29003: return Study(study, 158024, 158072, 78064, 78074);
                case 29004: return Study(study, 158110, 158162, 78064, 78074);
                case 29005: return Study(study, 24836, 158192, 78064, 78074);
                case 29006: return Study(study, 25080, 158226, 78064, 78074);
                case 29007: return Study(study, 158268, 158326, 78064, 78074);
                case 29008: return Study(study, 25250, 158358, 78064, 78074);
                case 29009: return Study(study, 25292, 158390, 78064, 78074);
                case 29010: return Study(study, 158432, 158476, 78064, 78074);
                case 29011: return Study(study, 158500, 158546, 78064, 78074);
                case 29012: return Study(study, 158582, 158632, 78064, 78074);
                case 29013: return Study(study, 158664, 158722, 78064, 78074);
                case 29014: return Study(study, 25596, 158756, 78064, 78074);
                case 29015: return Study(study, 158786, 158832, 158874);
                case 29016: return Study(study, 158912, 158958, 159000);
                case 29017: return Study(study, 25634, 159038, 78064, 78074, 26428, 104272);
                case 29018: return Study(study, 159054, 159094, 78064, 78074);
                case 29019: return Study(study, 159124, 159178, 78064, 78074);
                case 29020: return Study(study, 159214, 159280, 78064, 78074);
                case 29021: return Study(study, 26146, 159322, 78064, 78074);

                case (int)TNewStudies.RSquared: return Study(study, 159348, 26220, 159370);
                // This case passes the same three ids as case 31001, so the two keys get identical
                // names and labels while staying separate entries.
                case (int)TNewStudies.Noise_Percent_Free_Rate: return Study(study, 159398, 159432, 159432);

                case 31001: return Study(study, 159398, 159432, 159432);
                case 31002: return Study(study, 159470, 159520, 159520);
                case 31003: return Study(study, 159554, 76414, 76414);
                case 31004: return Study(study, 159622, 76480, 76480);
                case 31005: return Study(study, 159688, 159746, 159788);
                case 31006: return Study(study, 159820, 159882, 159926);

                case 33001: return Study(study, 159962, 76674, 76674);
                case 33002: return Study(study, 160002, 160046, 160046);
                case 33003: return Study(study, 160060, 160106, 160106);

                case 34002: return Study(study, 76740, 160232, 160232);
                case 34003: return Study(study, 160254, 76768, 76768);
                case 34004: return Study(study, 26836, 76778, 76778);
                case 34005: return Study(study, 26882, 76800, 76800);

                // A default-constructed description; LoadDefinitions keeps it only if its OutCnt
                // is non-zero.
                default: return new StudyDefFixed();
            }
        }

        /// <summary>
        /// Casts the raw int to TNewStudies without checking that it is a defined value, so any int
        /// is accepted, and values with no stored entry get the fresh object from GetDefinition.
        /// </summary>
        public StudyDefFixed this[int index]
        {
            get
            {
                return GetDefinition((TNewStudies)index);
            }
        }

        public void SaveToFile ()
        {
            // Writes studies.txt relative to the current working directory and replaces any
            // existing file. Each stored study becomes one line: the enum's ToString, a tab, then
            // OutCnt in decimal, for example "Ichimoku_Cloud\t5". Lines follow the dictionary's
            // enumeration order, not study number, and when several member names share a value
            // ToString yields only one of them.
            System.IO.File.WriteAllLines("studies.txt", definitions.Select(x => x.Key.ToString() + "\t" + x.Value.OutCnt.ToString()).ToArray());
        }
        

        /// <summary>
        /// The table is complete once the constructor returns, so the indexer and SaveToFile can be
        /// used right away without a separate load call.
        /// </summary>
        public StudyDefinition()
        {
            LoadDefinitions();
        }
    }
}
