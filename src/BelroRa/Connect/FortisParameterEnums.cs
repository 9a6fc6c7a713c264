namespace BelroRa.Connect
{
    /// <summary>
    /// Each enum below holds integer codes that are exchanged as parameter values. Member order
    /// means nothing; only the assigned numbers count, so never renumber a member.
    /// </summary>
    public static class FortisParameterEnums
    {
        /// <summary>
        /// NO is 0, which is also the default of this enum.
        /// </summary>
        public enum CSA_PARAMETER_VALUES
        {
            /// <summary>
            /// This member is written in hex with its decimal value in the comment, the reverse of
            /// its neighbours. 0xA8 is 168.
            /// </summary>
            AIAIC1 = 0xA8,//168,
            AIDA2 = 137,  // 0x89
            AIDA3 = 162,  // 0xA2
            AIFLOC = 163, // 0xA3
            AIFPI = 139,  // 0x8B
            AIFR1 = 129,  // 0x81
            AIFR1B = 161, // 0xA1
            AIFR2 = 130,// 0x82,
            AIMA2 = 164, // 0xA4
            AIMA3 = 165, // 0xA5
            AIPIF = 132, // 0x84
            AIPIM = 138, // 0x8A
            AISA2 = 131, // 0x83
            AISA3 = 160, //0xA0
            AIPES = 167, //0xA7
            AO1 = 1,
            AO2 = 2,
            /// <summary>
            /// Values above 255 mean these enums need at least a 16-bit underlying type. Casting
            /// them to byte would lose data, for example 342 becomes 86.
            /// </summary>
            FS1A = 342,  //0x0156
            FS2A = 343,  //0x0157
            NO = 0,
            PS1A = 340, //0x0154
            PS2A = 341, //0x0155
        }



        /// <summary>
        /// Members are listed roughly by name, not by value, and the numbers have gaps. Check a new
        /// number against every existing member before adding it.
        /// </summary>
        public enum CSL_PARAMETER_VALUES
        {
            DO1 = 161,   // 0xA1
            DO11 = 163,  // 0xA3
            DO12 = 164,  // 0xA4
            DRYW = 236,  // 0xEC
            FBRM = 202,  // 0xCA
            FNDSP = 186, // 0xBA
            FNJOG = 180, // 0xB4
            FNPR1 = 183, // 0xB7
            FNPR2 = 184, // 0xB8
            FNPS1 = 181, // 0xB5
            FNPS2 = 182, // 0xB6
            FNTK = 187,  // 0xBB
            FNUSP = 185, // 0xB9
            IDLS = 76,   // 0x4C
            JETC = 343,  // 0x157
            LCFA = 220,  // 0xDC
            LCFB = 221, // 0xDD
            LCFC = 222, // 0xDE
            LIASL = 69, // 0x45
            LIBCI = 51, // 0x33
            LIBRI = 382, // 0x17E
            LIBSCC = 77, // 0x4D
            LICCS = 40, // 0x28
            LICHA1 = 35, // 0x23
            LICHA2 = 36, // 0x24
            LICLS = 60, // 0x3C
            LICNF1 = 33, // 0x21
            LICNF2 = 34, // 0x22
            LIDAF = 58, // 0x3A
            LIDAR = 59, // 0x3B
            LIDCI = 13, // 0x0D
            LIDSI = 189, // 0xBD
            LIDSP = 7, // 0x07
            LIETF = 27, // 0x1B
            LIFA = 216, // 0xD8
            LIFB = 217, // 0xD9
            LIFC = 218, // 0xDA
            LIFD = 219, // 0xDB
            LIFLI = 21, // 0x15
            LIFLO = 17, // 0x11
            LIFRD = 2, // 0x02
            LIFST = 14, // 0x0E
            LIINH = 41, // 0x29
            LIJOG = 5, // 0x05
            LILAF = 44, // 0x2C
            LILAR = 45, // 0x2D
            LILC2 = 43, // 0x2B
            LILES = 61, // 0x3D
            LINST = 12, // 0x0C
            LIPAU = 22, // 0x16
            LIPIS = 23, // 0x17
            LIPR2 = 24, // 0x18
            LIPR4 = 25, // 0x19
            LIPS16 = 42, // 0x2A
            LIPS2 = 8, // 0x08
            LIPS4 = 9, // 0x09
            LIPS8 = 10, // 0x0A
            LIRCA = 30, // 0x1E
            LIRCB = 46, // 0x2E
            LIRFC = 11, // 0x0B
            LIRPA = 66, // 0x42
            LIRPS = 4, // 0x04
            LIRRS = 3, // 0x03
            LIRSF = 18, // 0x12
            LIRTR = 62, // 0x3E
            LIRUN = 1, // 0x01
            LISAF = 56, // 0x38
            LISAR = 57, // 0x39
            LISH2 = 72, // 0x48
            LISH4 = 73, // 0x49
            LISPM = 20, // 0x14
            LITASU = 78, // 0x4E
            LITLA = 26, // 0x1A
            LITLC = 37, // 0x25
            LITOST = 70, // 0x46
            LITRI = 201, // 0xC9
            LITSD = 39, // 0x27
            LITSS = 38, // 0x26
            LITUL = 19, // 0x13
            LIUSI = 118, // 0x76
            LIUSP = 6, // 0x06
            LTCO = 227, // 0xE3
            LTFA = 223, // OxDF
            LTFB = 224, // 0xE0
            LTFC = 225, // 0xE1
            LTFD = 226, // 0xE2
            LITRC = 47, // 0x2F
            /// <summary>
            /// MSDI and SSD sit beside the 340 to 345 group but use 361 and 362.
            /// </summary>
            MSDI = 361, // 0x169
            NO = 0, // 0x00
            OPPW = 340, // 0x154
            PFEC = 342, // 0x156
            PLFW = 345, // 0x159
            R1 = 145, // 0x91
            R2 = 146, // 0x92
            R3 = 147, // 0x93
            R4 = 148, // 0x94
            R5 = 149, // 0x95
            R6 = 150, // 0x96
            SLPW = 341, // 0x155
            VSP = 200, // 0xC8
            R60 = 209, //0xD1
            R61 = 210, //0xD2
            R62 = 211, //0xD3
            R63 = 212, //0xD4
            R64 = 213, //0xD5
            R65 = 214, //0xD6
            R66 = 215,  //0xD7
            SSD = 362,  // 0x16A
        }

        /// <summary>
        /// FNC is 0, so an unset value of this enum reads as FNC.
        /// </summary>
        public enum FLU_PARAMETER_VALUES
        {
            FCT = 1,
            FNC = 0,
            FNO = 2
        }

        /// <summary>
        /// TUN is 0 and is the default. The numbering has gaps, for example 10, 12, 16 and 24 are
        /// unused. Later members are not in numeric order: SLS 29 and SS1 28 come after URA 37.
        /// </summary>
        public enum HMIS_PARAMETER_VALUES
        {
            TUN = 0, //0x0
            DCB = 1, //0x1
            RDY = 2, //0x2
            NST = 3, //0x3
            RUN = 4, //0x4
            ACC = 5, //0x5
            DEC = 6, //0x6
            CLI = 7, //0x7
            FST = 8, //0x8
            FLU = 9, //0x9
            NLP = 11, //0xB
            CTL = 13, //0xD
            OBR = 14, //0xE
            SOC = 15, //0xF
            USA = 17, //0x11
            TC = 18, //0x12
            ST = 19, //0x13
            FA = 20, //0x14
            OK = 21, //0x15
            EP = 22, //0x16
            FLT = 23, //0x17
            DCP = 25, //0x19
            STO = 30, //0x1E
            /// <summary>
            /// From here the members carry no hex comment. 35 is 0x23 and 36 is 0x24.
            /// </summary>
            IDLE = 35,
            FWUP = 36,
            URA = 37, //0x25
            ASA = 38, //0x26
            BSC = 39, //0x27
            SLS = 29,
            SMS = 42,
            SOS = 40,
            SS1 = 28,
            SS2 = 41

        }
            
        /// <summary>
        /// NOF is 0 and is the default. The codes are sparse and partly out of order: FCF1, FCF2,
        /// IDFL, INFI and SAVF to SIOF are appended after P24C 203. Check a new code against the
        /// whole list.
        /// </summary>
        public enum LFT_PARAMETER_VALUES
        {
            NOF = 0,
            EEF1 = 2,
            CFF = 3,
            CFI = 4,
            SLF1 = 5,
            ILF = 6,
            CNF = 7,
            EPF1 = 8,
            OCF = 9,
            CRF1 = 10,
            SPF = 11,
            ANF = 12,
            IHF = 15,
            OHF = 16,
            OLF = 17,
            OBF = 18,
            OSF = 19,
            OPF1 = 20,
            PHF = 21,
            USF = 22,
            SCF1 = 23,
            SOF = 24,
            TNF = 25,
            INF1 = 26,
            INF2 = 27,
            INF3 = 28,
            INF4 = 29,
            EEF2 = 30,
            SCF3 = 32,
            OPF2 = 33,
            COF = 34,
            BLF = 35,
            INF7 = 37,
            EPF2 = 38,
            INF8 = 40,
            BRF = 41,
            SLF2 = 42,
            ECF = 43,
            SSF = 44,
            SLF3 = 45,
            INF9 = 51,
            INFA = 52,
            INFB = 53,
            TJF = 54,
            SCF4 = 55,
            SCF5 = 56,
            SRF = 57,
            INFC = 60,
            ENF = 62,
            LCF = 64,
            BUF = 65,
            INF6 = 68,
            INFE = 69,
            BOF = 70,
            LFF3 = 71,
            LFF4 = 72,
            HCF = 73,
            DLF = 76,
            CFI2 = 77,
            LFF5 = 79,
            CSF = 99,
            ULF = 100,
            OLC = 101,
            ASF = 105,
            LFF1 = 106,
            SAFF = 107,
            TH3F = 112,
            T3CF = 113,
            PCPF = 114,
            TH4F = 120,
            T4CF = 121,
            TH5F = 122,
            T5CF = 123,
            PFMF = 127,
            PGLF = 128,
            PGRF = 129,
            INFG = 142,
            INFH = 143,
            INF0 = 144,
            INFD = 146,
            STF = 148,
            INFL = 149,
            ETHF = 150,
            INFF = 151,
            FWER = 152,
            INFM = 153,
            INFP = 154,
            INFK = 155,
            INFJ = 156,
            INFR = 157,
            INFN = 158,
            SCF6 = 159,
            OBF2 = 160,
            INFS = 161,
            IFA = 162,
            IFB = 163,
            IFC = 164,
            IFD = 165,
            CFA = 166,
            CFB = 167,
            CFC = 168,
            TFA = 169,
            TFB = 170,
            TFC = 171,
            TFD = 172,
            CHF = 173,
            URF = 174,
            INFV = 175,
            INFT = 176,
            INFU = 177,
            TJF2 = 179,
            CRF3 = 180,
            CFI3 = 181,
            CBF = 182,
            BUFO = 184,
            TLOF = 185,
            MDLF = 186,
            TH1F = 187,
            T1CF = 188,
            BSQF = 189,
            MSDF = 190,
            ACF1 = 191,
            ACF2 = 192,
            MFF = 193,
            THEF = 194,
            TECF = 195,
            CFI4 = 196,
            INFW = 197,
            BUHF = 198,
            BUOC = 199,
            FDR1 = 200,
            FDR2 = 201,
            MDF = 202,
            P24C = 203,
            /// <summary>
            /// 58 and 59 fall in the earlier gap between SRF 57 and INFC 60.
            /// </summary>
            FCF1 = 58,
            FCF2 = 59,
            IDFL = 208,
            INFI = 147,
            SAVF = 133,
            SCFF = 134,
            SIOF = 135,
          
        }
        /// <summary>
        /// AI1 to AI5 equal their index, so AIn is n. Values reach 343, so this enum does not fit
        /// in a byte either.
        /// </summary>
        public enum PSA_PARAMETER_VALUES
        {
            AI1 = 1,
            AI2 = 2,
            AI3 = 3,
            AI4 = 4,
            AI5 = 5,
            AIV1 = 183,
            CAN = 167,
            ETH = 171,
            FS1V = 343,
            LCC = 163,
            MDB = 164,
            NET = 169,
            NO = 0,
            OCR = 129,
            OFR = 130,
            OFS = 173,
            OPE = 137,
            OPF = 136,
            OPI = 138,
            OPR = 139,
            OPS = 135,
            ORP = 131,
            ORS = 134,
            PI5 = 186,
            PI6 = 187,
            PS1V = 341,
            PS2V = 342,
            SLPF = 340,
            STQ = 133,
            THD = 141,
            THR = 140,
            TQL = 179,
            TQMS = 142,
            TRQ = 132,
            UOP = 180,
            UPDT = 160
        }

        /// <summary>
        /// Every name here also appears in PSL_PARAMETER_VALUES with the same number. A value can
        /// therefore move between the two enums through an int cast, but only for names both
        /// contain.
        /// </summary>
        public enum PSLIN_PARAMETER_VALUES
        {
            /// <summary>
            /// Cn01 to Cn15 are a block base plus the index: 176 for C1xx, 192 for C2xx, 208 for
            /// C3xx. For example C101 is 176 + 1 = 177 (0xB1). This enum has no C100, C200 or C300,
            /// so the block bases 176, 192 and 208 are not members.
            /// </summary>
            C101 = 177, // 0xB1
            C102 = 178, // 0xB2
            C103 = 179, // 0xB3
            C104 = 180, // 0xB4
            C105 = 181, // 0xB5
            C106 = 182, // 0xB6
            C107 = 183, // 0xB7
            C108 = 184, // 0xB8
            C109 = 185, // 0xB9
            C110 = 186, // 0xBA
            C111 = 187, // 0xBB
            C112 = 188, // 0xBC
            C113 = 189, // 0xBD
            C114 = 190, // 0xBE
            C115 = 191, // 0xBF
            C201 = 193, // 0xC1
            C202 = 194, // 0xC2
            C203 = 195, // 0xC3
            C204 = 196, // 0xC4
            C205 = 197, // 0xC5
            C206 = 198, // 0xC6
            C207 = 199, // 0xC7
            C208 = 200, // 0xC8
            C209 = 201, // 0xC9
            C210 = 202, // 0xCA
            C211 = 203, // 0xCB
            C212 = 204, // 0xCC
            C213 = 205, // 0xCD
            C214 = 206, // 0xCE
            C215 = 207, // 0xCF
            C301 = 209, // 0xD1
            C302 = 210, // 0xD2
            C303 = 211, // 0xD3
            C304 = 212, // 0xD4
            C305 = 213, // 0xD5
            C306 = 214, // 0xD6
            C307 = 215, // 0xD7
            C308 = 216, // 0xD8
            C309 = 217, // 0xD9
            C310 = 218, // 0xDA
            C311 = 219, // 0xDB
            C312 = 220, // 0xDC
            C313 = 221, // 0xDD
            C314 = 222, // 0xDE
            C315 = 223, // 0xDF
            /// <summary>
            /// CDnn is 160 + nn, for example CD15 is 160 + 15 = 175 (0xAF). CD1 and CD2 (98, 99)
            /// are separate members and are not aliases of CD01 and CD02.
            /// </summary>
            CD00 = 160, // 0xA0
            CD01 = 161, // 0xA1
            CD02 = 162, // 0xA2
            CD03 = 163, // 0xA3
            CD04 = 164, // 0xA4
            CD05 = 165, // 0xA5
            CD06 = 166, // 0xA6
            CD07 = 167, // 0xA7
            CD08 = 168, // 0xA8
            CD09 = 169, // 0xA9
            CD1 = 98, // 0x62
            CD10 = 170, // 0xAA
            CD11 = 171, // 0xAB
            CD12 = 172, // 0xAC
            CD13 = 173, // 0xAD
            CD14 = 174, // 0xAE
            CD15 = 175, // 0xAF
            CD2 = 99, // 0x63
            F2A = 13, // 0x0D
            FLT = 1, // 0x01
            FR1 = 96, // 0x60
            FR1B = 100, // 0x64
            FR2 = 97, // 0x61
            FTA = 4, // 0x04
            FTAL = 18, // 0x12
            /// <summary>
            /// LnL counts up from L1L = 272 (0x110), so L11L is 272 + 10 = 282. This enum only
            /// holds L1L to L6L and L11L to L16L.
            /// </summary>
            L11L = 282, // 0x11A
            L12L = 283, // 0x11B
            L13L = 284, // 0x11C
            L14L = 285, // 0x11D
            L15L = 286, // 0x11E
            L16L = 287, // 0x11F
            L1L = 272, // 0x110
            L2L = 273, // 0x111
            L3L = 274, // 0x112
            L4L = 275, // 0x113
            L5L = 276, // 0x114
            L6L = 277, // 0x115
            /// <summary>
            /// LIn is YES (128) + n, for example LI11 is 128 + 11 = 139.
            /// </summary>
            LI1 = 129, // 0x81
            LI11 = 139, // 0x8B
            LI12 = 140, // 0x8C
            LI13 = 141, // 0x8D
            LI14 = 142, // 0x8E
            LI15 = 143, // 0x8F
            LI16 = 144, // 0x90
            LI2 = 130, // 0x82
            LI3 = 131, // 0x83
            LI4 = 132, // 0x84
            LI5 = 133, // 0x85
            LI6 = 134, // 0x86
            NO = 0, // 0x00
            YES = 128, // 0x80 128
        }

        /// <summary>
        /// This is a superset of PSLIN_PARAMETER_VALUES with matching numbers for shared names. It
        /// also adds C100, C200, C300, the C5xx block and many codes above 255.
        /// </summary>
        public enum PSL_PARAMETER_VALUES
        {
            AG1 = 80, // 0x50
            AG2 = 81, // 0x51
            AG3 = 82, // 0x52
            AG4 = 492, // 0x1EC
            AG5 = 493, // 0x1ED
            ANA = 90, // 0x5A
            AP1 = 123, // 0x7B
            AP2 = 12, // 0x0C
            AP3 = 107, // 0x6B
            AP4 = 108, // 0x6C
            AP5 = 503, // 0x1F7
            ATS = 47, // 0x2F
            BCA = 94, // 0x5E
            BLC = 9, // 0x09
            BMP = 42, // 0x2A
            BOA = 105, // 0x69
            BRAS = 483, // 0x1E3
            BRS = 65, // 0x41
            BSA = 93, // 0x5D
            C100 = 176, // 0xB0
            C101 = 177, // 0xB1
            C102 = 178, // 0xB2
            C103 = 179, // 0xB3
            C104 = 180, // 0xB4
            C105 = 181, // 0xB5
            C106 = 182, // 0xB6
            C107 = 183, // 0xB7
            C108 = 184, // 0xB8
            C109 = 185, // 0xB9
            C110 = 186, // 0xBA
            C111 = 187, // 0xBB
            C112 = 188, // 0xBC
            C113 = 189, // 0xBD
            C114 = 190, // 0xBE
            C115 = 191, // 0xBF
            C200 = 192, // 0xC0
            C201 = 193, // 0xC1
            C202 = 194, // 0xC2
            C203 = 195, // 0xC3
            C204 = 196, // 0xC4
            C205 = 197, // 0xC5
            C206 = 198, // 0xC6
            C207 = 199, // 0xC7
            C208 = 200, // 0xC8
            C209 = 201, // 0xC9
            C210 = 202, // 0xCA
            C211 = 203, // 0xCB
            C212 = 204, // 0xCC
            C213 = 205, // 0xCD
            C214 = 206, // 0xCE
            C215 = 207, // 0xCF
            C300 = 208, // 0xD0
            C301 = 209, // 0xD1
            C302 = 210, // 0xD2
            C303 = 211, // 0xD3
            C304 = 212, // 0xD4
            C305 = 213, // 0xD5
            C306 = 214, // 0xD6
            C307 = 215, // 0xD7
            C308 = 216, // 0xD8
            C309 = 217, // 0xD9
            C310 = 218, // 0xDA
            C311 = 219, // 0xDB
            C312 = 220, // 0xDC
            C313 = 221, // 0xDD
            C314 = 222, // 0xDE
            C315 = 223, // 0xDF
            /// <summary>
            /// C5nn is 240 + nn. C515 = 255 is the last value that fits in one byte.
            /// </summary>
            C500 = 240, // 0xF0
            C501 = 241, // 0xF1
            C502 = 242, // 0xF2
            C503 = 243, // 0xF3
            C504 = 244, // 0xF4
            C505 = 245, // 0xF5
            C506 = 246, // 0xF6
            C507 = 247, // 0xF7
            C508 = 248, // 0xF8
            C509 = 249, // 0xF9
            C510 = 250, // 0xFA
            C511 = 251, // 0xFB
            C512 = 252, // 0xFC
            C513 = 253, // 0xFD
            C514 = 254, // 0xFE
            C515 = 255, // 0xFF
            CAS1 = 508, // 0x1FC
            CAS2 = 509, // 0x1FD
            CAS3 = 510, // 0x1FE
            CAS4 = 511, // 0x1FF
            CAS5 = 484, // 0x1E4
            CBDP = 490, // 0x1EA
            CBEP = 489, // 0x1E9
            CD00 = 160, // 0xA0
            CD01 = 161, // 0xA1
            CD02 = 162, // 0xA2
            CD03 = 163, // 0xA3
            CD04 = 164, // 0xA4
            CD05 = 165, // 0xA5
            CD06 = 166, // 0xA6
            CD07 = 167, // 0xA7
            CD08 = 168, // 0xA8
            CD09 = 169, // 0xA9
            CD1 = 98, // 0x62
            CD10 = 170, // 0xAA
            CD11 = 171, // 0xAB
            CD12 = 172, // 0xAC
            CD13 = 173, // 0xAD
            CD14 = 174, // 0xAE
            CD15 = 175, // 0xAF
            CD2 = 99, // 0x63
            CFP1 = 52, // 0x34
            CFP2 = 53, // 0x35
            CFP3 = 54, // 0x36
            CFP4 = 55, // 0x37
            CNF0 = 48, // 0x30
            CNF1 = 49, // 0x31
            CNF2 = 50, // 0x32
            CNF3 = 51, // 0x33
            CTA = 6, // 0x06
            CTAL = 20, // 0x14
            /// <summary>
            /// D5xH is 302 + x and D5xL is 312 + x. For example D53H is 305 and D53L is 315. The H
            /// and L series interleave by name but occupy two separate ranges.
            /// </summary>
            D50H = 302, // 0x12E
            D50L = 312, // 0x138
            D51H = 303, // 0x12F
            D51L = 313, // 0x139
            D52H = 304, // 0x130
            D52L = 314, // 0x13A
            D53H = 305, // 0x131
            D53L = 315, // 0x13B
            D54H = 306, // 0x132
            D54L = 316, // 0x13C
            D55H = 307, // 0x133
            D55L = 317, // 0x13D
            D56H = 308, // 0x134
            D56L = 318, // 0x13E
            D57H = 309, // 0x135
            D57L = 319, // 0x13F
            D58H = 310, // 0x136
            D58L = 320, // 0x140
            D59H = 311, // 0x137
            D59L = 321, // 0x141
            DBL = 64, // 0x40
            DCO = 109, // 0x6D
            DLDA = 79, // 0x4F
            DRYA = 346, // 0x15A
            EFA = 87, // 0x57
            ERN = 26, // 0x1A
            F2A = 13, // 0x0D
            F2AL = 19, // 0x13
            FCC = 488, // 0x1E8
            FCTA = 504, // 0x1F8
            FFDA = 505, // 0x1F9
            FILL = 344, // 0x158
            FLA = 5, // 0x05
            FLT = 1, // 0x01
            FN1 = 116, // 0x74
            FN2 = 117, // 0x75
            FN3 = 118, // 0x76
            FN4 = 119, // 0x77
            FQLA = 72, // 0x48
            FR1 = 96, // 0x60
            FR1B = 100, // 0x64
            FR2 = 97, // 0x61
            FRF = 494, // 0x1EE
            FSA = 110, // 0x6E
            FTA = 4, // 0x04
            FTAL = 18, // 0x12
            HFPA = 348, // 0x15C
            IPPA = 349, // 0x15D
            JAMA = 353, // 0x161
            JAMR = 342, // 0x156
            /// <summary>
            /// JOKY shares 250 with C510. Converting 250 back to a name, for example with ToString
            /// or Enum.GetName, cannot tell the two apart.
            /// </summary>
            JOKY = 250, // 0xFA
            L11L = 282, // 0x11A
            L12L = 283, // 0x11B
            L13L = 284, // 0x11C
            L14L = 285, // 0x11D
            L15L = 286, // 0x11E
            L16L = 287, // 0x11F
            L1L = 272, // 0x110
            L2L = 273, // 0x111
            L3L = 274, // 0x112
            L4L = 275, // 0x113
            L5L = 276, // 0x114
            L6L = 277, // 0x115
            L7L = 278, // 0x116
            L8L = 279, // 0x117
            LCA1 = 497, // 0x1F1
            LCA2 = 498, // 0x1F2
            LFA = 354, // 0x162
            LI1 = 129, // 0x81
            LI11 = 139, // 0x8B
            LI12 = 140, // 0x8C
            LI13 = 141, // 0x8D
            LI14 = 142, // 0x8E
            LI15 = 143, // 0x8F
            LI16 = 144, // 0x90
            LI2 = 130, // 0x82
            LI3 = 131, // 0x83
            LI4 = 132, // 0x84
            LI5 = 133, // 0x85
            LI6 = 134, // 0x86
            LI7 = 135, // 0x87
            LI8 = 136, // 0x88
            LLC = 73, // 0x49
            LSA = 78, // 0x4E
            MCP = 77, // 0x4D
            MFRD = 30, // 0x1E
            MRRS = 31, // 0x1F
            MSDA = 369, // 0x171
            NO = 0, // 0x00
            OLA = 22, // 0x16
            OCC = 3, // 0x03
            OPHA = 351, // 0x15F
            OPLA = 350, // 0x15E
            OPSA = 356, // 0x164
            PCPA = 352, // 0x160
            PEE = 10, // 0x0A
            PFA = 11, // 0x0B
            PFAH = 23, // 0x17
            PFAL = 24, // 0x18
            PISH = 25, // 0x19
            PLFA = 347, // 0x15B
            POWD = 491, // 0x1EB
            PPON = 345, // 0x159
            PRIM = 341, // 0x155
            PRM = 66, // 0x42
            PTHA = 506, // 0x1FA
            PTHL = 507, // 0x1FB
            RDY = 127, // 0x7F
            RLS = 495, // 0x1EF
            RP2 = 34, // 0x22
            RTAH = 16, // 0x10
            RTAL = 17, // 0x11
            RUN = 2, // 0x02
            SRA = 7, // 0x07
            STT = 496, // 0x1F0
            TAD = 14, // 0x0E
            THA = 91, // 0x5B
            TJA = 104, // 0x68
            TP2A = 499, // 0x1F3
            TP3A = 500, // 0x1F4
            TP4A = 501, // 0x1F5
            TP5A = 502, // 0x1F6
            TS2 = 8, // 0x08
            TTHA = 28, // 0x1C
            TTLA = 29, // 0x1D
            ULA = 21, // 0x15
            UPA = 89, // 0x59
            USA = 88, // 0x58
            YES = 128, // 0x80
            /// <summary>
            /// MPO1 to MPO6 are 357 + n. They are appended after YES, out of name order.
            /// </summary>
            MPO1 = 358, // 0x166
            MPO2 = 359, // 0x167
            MPO3 = 360, // 0x168
            MPO4 = 361, // 0x169
            MPO5 = 362, // 0x16A
            MPO6 = 363, // 0x16B

        }

        /// <summary>
        /// C2 is 0, so the default value of this enum is C2.
        /// </summary>
        public enum TCC_PARAMETER_VALUES
        {
            C2 = 0,
            C3 = 1,
        }

        /// <summary>
        /// NO is 0 and is the default. CLR is 2 and follows YES 1.
        /// </summary>
        public enum TUN_PARAMETER_VALUES
        {
            CLR = 2,
            NO = 0,
            YES = 1
        }
    }


}
