/*
 * Builds audio and video codec lists for a profile row by pairing fixed default entries with the
 * ids the agent reports as supported, so only supported codecs appear. A new helper is made on
 * each call, so the supported set is read anew every time.
 */
using _soldeLin.ViewModel;
using System.Collections.Generic;
using VCEWindows8Agent;

namespace _soldeLin
{
    public static class Codecs
    {
        // Keep this array sorted as VCE would have it (Windows)
        private static readonly CheckedItem[] DEF_CODECS = new CheckedItem[]
        {
            new CheckedItem("G729/8000/1","G.729",true),
            new CheckedItem("PCMU/8000/1","PCMU",true),
            new CheckedItem("PCMA/8000/1","PCMA",true),
            new CheckedItem("GSM/8000/1","GSM",true),
            new CheckedItem("G722/16000/1","G.722",false),
            new CheckedItem("speex/8000/1","Speex",false),
            new CheckedItem("iLBC/8000/1","iLBC",false),
            new CheckedItem("opus/48000/2","Opus",false)
        };
        /// <summary>
        /// The order here is the order in which defaults are appended after the codecs named in a
        /// profile.
        /// </summary>
        private static readonly CheckedItem[] DEF_VIDEO_CODECS = new CheckedItem[]
        {
            new CheckedItem("VP9/103","VP9",true),
            new CheckedItem("VP8/102","VP8",true),
            new CheckedItem("H263-1998/96","H263-1998",true),
            new CheckedItem("H263/34","H263",true)
        };
        public static List<CheckedItem> GetCodecsFromProfile(AccountsData.ProfileInfoRow profileRow)
        {
            // Stored entries keep their order and flag; the remaining supported defaults follow in
            // array order with their default enabled flag.
            return new CheckedListFuncs(DEF_CODECS).GetItemsFromProfile(profileRow.Codecs, VCEBizInterface.getSupportedCodecs(), true);
        }
        public static List<CheckedItem> GetVideoCodecsFromProfile(AccountsData.ProfileInfoRow profileRow)
        {
            return new CheckedListFuncs(DEF_VIDEO_CODECS).GetItemsFromProfile(profileRow.VideoCodecs, VCEBizInterface.getSupportedVideoCodecs(), true);
        }
    }
}
