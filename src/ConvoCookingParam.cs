/*
 * Five plain data classes that hold values read from or sent to controllers. Each class has public
 * fields plus bit-index or bit-mask constants for decoding them, and nothing here validates or
 * converts anything. Flag groups come in two forms: an 8-bit BitArray indexed by an enum's bit
 * number, or a byte, ushort or uint field tested against shifted mask constants.
 */
using System.Xml.Serialization;
using System.Collections;
using System.Windows.Forms;

/// <summary>
/// The four BitArray fields each hold eight flags, indexed by the matching *_Bit enum. For example,
/// GRR_DEFEKT[(int)GRR_DEFEKT_Bit.grr_DE_PUMPE_DEFEKT] reads bit 2.
/// </summary>
public class GRST_Param
{
    public byte GRR_STATE;
    public byte GRR_TEMP;
    public ushort GRR_TIME_STATE;
    public ushort GRR_TIME_REST;
    public byte GRR_MELDUNG;
    public BitArray GRR_MANGEL = new BitArray(8);
    public BitArray GRR_ACTION = new BitArray(8);
    public BitArray GRR_DEFEKT = new BitArray(8);
    public BitArray GRR_STATUS = new BitArray(8);
    //Bit0: GRR_REDUZIERTE_DREHZAHL
    //Bit1: GRR_STOPP_MSG
    public enum GRR_ACTION_Bit
    {
        grr_msg_ZU_HEISS = 0,
        grr_msg_TUER_OEFFNEN = 1,
        grr_msg_TUER_SCHLIESSEN = 2,
        grr_msg_TUER_SCHLIESSEN_TON_AUS = 3,
        grr_msg_SICHERHEITS_ABFRAGE = 4,
        grr_msg_LEBENSMITTEL_ABFRAGE = 5,
        grr_msg_LEBENSMITTEL_CLOSE = 6,
        grr_msg_TUER_AUF_COOLDOWN = 7,
    }
    public enum GRR_DEFEKT_Bit
    {
        grr_HL_HEIZUNG_DEFEKT = 0,
        grr_DE_HEIZUNG_DEFEKT = 1,
        grr_DE_PUMPE_DEFEKT = 2,
    }
    public enum GRR_MANGEL_Bit
    {
        grr_WASSERMANGEL = 0,
        grr_REINIGERMANGEL = 1,
        grr_CAREMANGEL = 2,
    }
    /// <summary>
    /// These are plain int codes 0 to 6 of one selection, not bit positions. Comparing them with a
    /// byte field needs no cast.
    /// </summary>
    public const int RUNNING_GRR = 0;
    public const int RUNNING_ZWANGSSPUELUNG = 1;
    public const int RUNNING_MESSE_VERSION = 2;
    public const int ERROR_GRR = 3;
    public const int ENDE_GRR = 4;
    public const int STOPP_GRR = 5;
    public const int ZWANGSSPUELUNG_ERFORDERLICH = 6;
    /// <summary>
    /// Numbering starts at 1, so a value of 0 has no named message.
    /// </summary>
    public enum msg
    {
        GRR_TXT_BITTE_WARTEN = 1,
        GRR_TXT_SICHERHEIT_ABFRAGE = 2,
        GRR_TXT_LEBENSMITTEL_ABFRAGE = 3,
        GRR_TXT_LEBENSMITTEL_CLOSE = 4,
        GRR_TXT_TEMP_ZU_HOCH = 5,
        GRR_TXT_REINIGUNG_LAEUFT = 6,
        GRR_TXT_STERILISIEREN = 7,
        GRR_TXT_ENDE = 8,
        GRR_TXT_TUERE_SCHLIESEN = 9,
        GRR_TXT_WASSERZULAUF = 10,
        GRR_TXT_NO_CLEANER = 11,
        GRR_TXT_ZWANGSSPUELLUNG = 12,
        GRR_TXT_DRUCKSCHALTER = 13,
        GRR_TXT_COOL_DOWN_BITTE_WARTEN = 14,
        GRR_TXT_DE_PUMPEN_FEHLER = 15,
        GRR_TXT_TUEREOEFFNEN = 16,
        GRR_TXT_DOOR_CLOSE_BUZZER_OUT = 17,
        GRR_TXT_HL_HEIZUNG = 18,
        GRR_TXT_DE_HEIZUNG = 19,
        GRR_TXT_FEHLER_ENTF_KLAPPE = 20,
    }
}
public class GRGO_Param
{
    public byte REI_TEMP;
    public byte REI_LEVEL;
    public byte REI_DOSIERUNG;
    public BitArray REI_PARAM = new BitArray(8);
    public BitArray REI_ACTIVATE = new BitArray(8);
    //Bit0: Reduzierte Drehz. Beim Endspülen 
    public const int GRR_RED_DREHZAHL = 0;//GRR_REDUZIERTE_DREHZAHL
    public const int GRR_STOPP_MSG = 1;
    //enum start:
    public const int GRR_START_REINIGUNG = 0;
    public const int GRR_START_ZWANGSSPUELUNG = 1;
    public const int GRR_START_MESSE_VERSION = 2; //	(TEST-VERSION)
    public const int GRR_STOPPEN = 3;
    //enum start end.
}
/// <summary>
/// The Status_* bytes are tested with Status_Bit values. These are masks, not indexes: (Status_DE
/// &amp; (byte)Status_Bit.Alarm) != 0 tests bit 2, since Alarm is 4.
/// </summary>
public class BUST_Param
{
    public ushort Drehzahl_HL1;
    public byte Status_HL1;
    public ushort Drehzahl_DE;
    public byte Status_DE;
    public ushort Drehzahl_HL2;
    public byte Status_HL2;
    public uint Fehlermeldung;
    public byte SW_Version_GM;

    /// <summary>
    /// Each burner has a Min/Start/Max triple. This class does not enforce Min &lt;= Start &lt;=
    /// Max.
    /// </summary>
    public ushort Drehzahl_Brenner_HL_Min;
    public ushort Drehzahl_Brenner_HL_Start;
    public ushort Drehzahl_Brenner_HL_Max;

    public ushort Drehzahl_Brenner_DE_Min;
    public ushort Drehzahl_Brenner_DE_Start;
    public ushort Drehzahl_Brenner_DE_Max;
    public enum Status_Bit
    {
        Anforderung = 1,
        Flamme = 2,
        Alarm = 4,
        Reset = 8,
    }
}

public class FUST_Param
{
    public ushort Drehzahl_LUEFTER_1;
    public ushort Drehzahl_LUEFTER_2;

    public byte Status_FU1;
    public byte Status_FU2;

    public ushort Status_GM;

    /// <summary>
    /// Both mask groups below start at bit 0, so a set bit means different things in each group.
    /// For example, 1 &lt;&lt; 1 is FEHLER_ZW_SPNG as a byte mask but FEHLER_CHECHSUMME as a ushort
    /// mask.
    /// </summary>
    public uint FU_FEHLERMELDUNG;
    //F2-Fehlermeldung,
    public const byte FEHLER_POWER_MODUL = 1<<0;
    public const byte FEHLER_ZW_SPNG = 1 << 1;
    public const byte FEHLER_ELEK_TEMP = 1 << 2;
    public const byte FEHLER_MOTOR_TEMP = 1 << 3;
    public const byte FEHLER_I2T_ABSCHALTUNG = 1 << 4;
    public const byte FEHLER_UEBERSTROM = 1 << 5;
    public const byte FEHLER_GEN_BETRIEB = 1 << 6;
    public const byte FEHLER_MOTOR_STOPP = 1 << 7;
    //F1-Fehlermeldung
    public const ushort FEHLER_PUFFER_UEBERLAUF = 1 << 0;
    public const ushort FEHLER_CHECHSUMME = 1 << 1;
    public const ushort FEHLER_UNBEKANNTER_WERT = 1 << 2;
    public const ushort FEHLER_TIMEOUT_SM = 1 << 3;
    public const ushort FEHLER_UNBENUTZT = 1 << 4;
    public const ushort FEHLER_PWM_FREQUENZ = 1 << 5;
    public const ushort FEHLER_DREHZAHL = 1 << 6;
    public const ushort FEHLER_EMPFANG_SM = 1 << 7;
    public const ushort FEHLER_TIMEOUT_FU1 = 1 << 8;
    public const ushort FEHLER_TIMEOUT_FU2 = 1 << 9;
    public const ushort FEHLER_PWM1_OFFEN = 1 << 10;
    public const ushort FEHLER_PWM2_OFFEN = 1 << 11;
    public const ushort FEHLER_PWM3_OFFEN = 1 << 12;
    public const ushort FEHLER_FU1_75_PROZ_RPM = 1 << 13;
    public const ushort FEHLER_FU2_75_PROZ_RPM = 1 << 14;
    /// <summary>
    /// 1 &lt;&lt; 15 is 32768, which still fits a ushort.
    /// </summary>
    public const ushort FEHLER_SPNG_VERSORGUNG = 1 << 15;
}
/// <summary>
/// Each speed field defaults to 13 for the slow set and 26 for the fast set, except
/// FU_DREHZAHL_Schnell_06_10, which defaults to 30. All of them are bytes, limited to 0 to 255.
/// </summary>
public class FUGO_Param
{
    public byte FREQUENZ_FU1;
    public byte FREQUENZ_FU2;
    public byte PARAM_FU1;
    public byte PARAM_FU2;
    public byte PARAM_FU;

    //Wählbare Drehzahlen
    public byte FU_Drehzahl_Langsam_06_10 = 13;
    public byte FU_Drehzahl_Langsam_06_20 = 13;
    public byte FU_Drehzahl_Langsam_10_10 = 13;
    public byte FU_Drehzahl_Langsam_10_20 = 13;
    public byte FU_Drehzahl_Langsam_12_20 = 13;
    public byte FU_Drehzahl_Langsam_20_10 = 13;
    public byte FU_Drehzahl_Langsam_20_20 = 13;

    public byte FU_DREHZAHL_Schnell_06_10 = 30;
    public byte FU_DREHZAHL_Schnell_06_20 = 26;
    public byte FU_DREHZAHL_Schnell_10_10 = 26;
    public byte FU_DREHZAHL_Schnell_10_20 = 26;
    public byte FU_DREHZAHL_Schnell_12_20 = 26;
    public byte FU_DREHZAHL_Schnell_20_10 = 26;
    public byte FU_DREHZAHL_Schnell_20_20 = 26;

    /// <summary>
    /// START_FU and RESET_ERROR share the value 1, so they cannot be told apart within one byte.
    /// LAUFRICHTUNG_FU_LINKS is the top bit, 0x80.
    /// </summary>
    public const byte START_FU = 1<<0;
    public const byte STOPP_FU = 1 << 1;
    public const byte LAUFRICHTUNG_FU_LINKS = 1 << 7;
    public const byte RESET_ERROR = 1 << 0;
}
