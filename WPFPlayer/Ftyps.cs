/*
 * Holds one static table that maps four-character codes to readable descriptions of media and
 * image file formats, many of them variants of the ISO base media (MP4) file format. The table is
 * built once, when the class is first touched, and is then only read by key. Nothing here parses a
 * file or picks a code, so the caller must supply the exact four characters. Keys are compared
 * with the dictionary's default ordinal, case-sensitive comparer, so both letter case and the kind
 * of padding character decide whether a lookup finds an entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace WPFPlayer
{
    /// <summary>
    /// Only a holder for the static table: it has no instance state, so every use goes through
    /// Ftyps.FTYPES. Because the table is set by a static property initializer, it is filled during
    /// type initialization, before the first access to any static member of this class. Any
    /// exception thrown while filling it surfaces as a TypeInitializationException on that access
    /// and on every later one.
    /// </summary>
    public class Ftyps
    {
        /// <summary>
        /// Every key is four characters long. Shorter codes are padded, some with an ordinary space
        /// (as in "F4V ") and some with the non-breaking space U+00A0 (as in the "M4A" key), and a
        /// lookup matches only when the caller's padding uses the same character. Most descriptions
        /// end with a tab character. The indexer throws KeyNotFoundException for unlisted codes, so
        /// TryGetValue or ContainsKey suits lookups of arbitrary input. The initializer calls Add
        /// for each pair, so repeating a key makes type initialization throw. The internal setter
        /// lets code in this assembly replace the whole table.
        /// </summary>
        public static Dictionary<string, string> FTYPES { get; internal set; } = new Dictionary<string, string>()
        {
            { "3g2a", "3GPP2 Media (.3G2) compliant with 3GPP2 C.S0050-0 V1.0\t" },
            { "3g2b", "3GPP2 Media (.3G2) compliant with 3GPP2 C.S0050-A V1.0.0\t" },
            { "3g2c", "3GPP2 Media (.3G2) compliant with 3GPP2 C.S0050-B v1.0\t" },
            { "3ge6", "3GPP (.3GP) Release 6 MBMS Extended Presentations\t" },
            { "3ge7", "3GPP (.3GP) Release 7 MBMS Extended Presentations\t" },
            { "3gg6", "3GPP Release 6 General Profile\t" },
            { "3gp1", "3GPP Media (.3GP) Release 1 (probably non-existent)\t" },
            { "3gp2", "3GPP Media (.3GP) Release 2 (probably non-existent)\t" },
            { "3gp3", "3GPP Media (.3GP) Release 3 (probably non-existent)\t" },
            { "3gp4", "3GPP Media (.3GP) Release 4" },
            { "3gp5", "3GPP Media (.3GP) Release 5" },
            { "3gp6", "3GPP Media (.3GP) Release 6" },
            { "3gs7", "3GPP Media (.3GP) Release 7 Streaming Servers\t" },
            { "avc1", "MP4 Base w/ AVC ext [ISO 14496-12:2005]\t" },
            { "CAEP", "Canon Digital Camera\t" },
            { "caqv", "Casio Digital Camera\t" },
            { "CDes", "Convergent Design\t" },
            { "da0a", "DMB MAF w/ MPEG Layer II aud, MOT slides, DLS, JPG/PNG/MNG images\t" },
            { "da0b", "DMB MAF, extending DA0A, with 3GPP timed text, DID, TVA, REL, IPMP\t" },
            { "da1a", "DMB MAF audio with ER-BSAC audio, JPG/PNG/MNG images\t" },
            { "da1b", "DMB MAF, extending\u00A0da1a, with 3GPP timed text, DID, TVA, REL, IPMP\t" },
            { "da2a", "DMB MAF aud w/ HE-AAC v2 aud, MOT slides, DLS, JPG/PNG/MNG images\t" },
            { "da2b", "DMB MAF, extending\u00A0da2a, with 3GPP timed text, DID, TVA, REL, IPMP\t" },
            { "da3a", "DMB MAF aud with HE-AAC aud, JPG/PNG/MNG images\t" },
            { "da3b", "DMB MAF, extending\u00A0da3a\u00A0w/ BIFS, 3GPP timed text, DID, TVA, REL, IPMP\t" },
            { "dmb1", "DMB MAF supporting all the components defined in the specification\t" },
            { "dmpf", "Digital Media Project\t" },
            { "drc1", "Dirac (wavelet compression), encapsulated in ISO base media (MP4)\t" },
            { "dv1a", "DMB MAF vid w/ AVC vid, ER-BSAC aud, BIFS, JPG/PNG/MNG images, TS\t" },
            { "dv1b", "DMB MAF, extending\u00A0dv1a, with 3GPP timed text, DID, TVA, REL, IPMP\t" },
            { "dv2a", "DMB MAF vid w/ AVC vid, HE-AAC v2 aud, BIFS, JPG/PNG/MNG images, TS\t" },
            { "dv2b", "DMB MAF, extending\u00A0dv2a, with 3GPP timed text, DID, TVA, REL, IPMP\t" },
            { "dv3a", "DMB MAF vid w/ AVC vid, HE-AAC aud, BIFS, JPG/PNG/MNG images, TS\t" },
            { "dv3b", "DMB MAF, extending\u00A0dv3a, with 3GPP timed text, DID, TVA, REL, IPMP\t" },
            { "dvr1", "DVB (.DVB) over RTP\t" },
            { "dvt1", "DVB (.DVB) over MPEG-2 Transport Stream\t" },
            { "F4V ", "Video for Adobe Flash Player 9+ (.F4V)\t" },
            { "F4P ", "Protected Video for Adobe Flash Player 9+ (.F4P)\t" },
            { "F4A ", "Audio for Adobe Flash Player 9+ (.F4A)\t" },
            { "F4B ", "Audio Book for Adobe Flash Player 9+ (.F4B)\t" },
            { "isc2", "ISMACryp 2.0 Encrypted File\t" },
            { "iso2", "MP4 Base Media v2 [ISO 14496-12:2005]\t" },
            { "isom", "MP4\u00A0 Base Media v1 [IS0 14496-12:2003]\t" },
            { "JP2 ", "JPEG 2000 Image (.JP2) [ISO 15444-1 ?]\t" },
            { "JP20", "Unknown, from GPAC samples (prob non-existent)\t" },
            { "jpm ", "JPEG 2000 Compound Image (.JPM) [ISO 15444-6]\t" },
            { "jpx ", "JPEG 2000 w/ extensions (.JPX) [ISO 15444-2]\t" },
            { "KDDI", "3GPP2 EZmovie for KDDI 3G cellphones\t" },
            { "M4A\u00A0", "Apple iTunes AAC-LC (.M4A) Audio\t" },
            { "M4B\u00A0", "Apple iTunes AAC-LC (.M4B) Audio Book\t" },
            { "M4P\u00A0", "Apple iTunes AAC-LC (.M4P) AES Protected Audio\t" },
            { "M4V\u00A0", "Apple iTunes Video (.M4V) Video\t" },
            { "M4VH", "Apple TV (.M4V)\t" },
            { "M4VP", "Apple iPhone (.M4V)\t" },
            { "mj2s", "Motion JPEG 2000 [ISO 15444-3] Simple Profile\t" },
            { "mjp2", "Motion JPEG 2000 [ISO 15444-3] General Profile\t" },
            { "mmp4", "MPEG-4/3GPP Mobile Profile (.MP4 / .3GP) (for NTT)\t" },
            { "mp21", "MPEG-21 [ISO/IEC 21000-9]\t" },
            { "mp41", "MP4 v1 [ISO 14496-1:ch13]\t" },
            { "mp42", "MP4 v2 [ISO 14496-14]\t" },
            { "mp71", "MP4 w/ MPEG-7 Metadata [per ISO 14496-12]\t" },
            { "MPPI", "Photo Player, MAF [ISO/IEC 23000-3]\t" },
            { "mqt ", "Sony / Mobile QuickTime (.MQV)\u00A0 US Patent 7,477,830 (Sony Corp)\t" },
            { "MSNV", "MPEG-4 (.MP4) for SonyPSP\t" },
            { "NDAS", "MP4 v2 [ISO 14496-14] Nero Digital AAC Audio\t" },
            { "NDSC", "MPEG-4 (.MP4) Nero Cinema Profile\t" },
            { "NDSH", "MPEG-4 (.MP4) Nero HDTV Profile\t" },
            { "NDSM", "MPEG-4 (.MP4) Nero Mobile Profile\t" },
            { "NDSP", "MPEG-4 (.MP4) Nero Portable Profile\t" },
            { "NDSS", "MPEG-4 (.MP4) Nero Standard Profile\t" },
            { "NDXC", "H.264/MPEG-4 AVC (.MP4) Nero Cinema Profile\t" },
            { "NDXH", "H.264/MPEG-4 AVC (.MP4) Nero HDTV Profile\t" },
            { "NDXM", "H.264/MPEG-4 AVC (.MP4) Nero Mobile Profile\t" },
            { "NDXP", "H.264/MPEG-4 AVC (.MP4) Nero Portable Profile\t" },
            { "NDXS", "H.264/MPEG-4 AVC (.MP4) Nero Standard Profile\t" },
            { "odcf", "OMA DCF DRM Format 2.0 (OMA-TS-DRM-DCF-V2_0-20060303-A)\t" },
            { "opf2", "OMA PDCF DRM Format 2.1 (OMA-TS-DRM-DCF-V2_1-20070724-C)\t" },
            { "opx2", "OMA PDCF\u00A0DRM + XBS extensions (OMA-TS-DRM_XBS-V1_0-20070529-C)\t" },
            { "pana", "Panasonic Digital Camera\t" },
            { "qt\u00A0\u00A0", "Apple QuickTime (.MOV/QT)\t" },
            { "ROSS", "Ross Video\t" },
            { "sdv ", "SD Memory Card Video\t" },
            { "ssc1", "Samsung stereoscopic, single stream (patent pending, see notes)\t" },
            { "ssc2", "Samsung stereoscopic, dual stream (patent pending, see notes)\t" }
        };
    }
}
