namespace SystemInfo
{
    /// <summary>
    /// The values of Win32_BIOS.BiosCharacteristics. 40 to 63 are reserved for the BIOS and system
    /// vendors and have no name.
    /// </summary>
    enum BiosCharacteristics : ushort
    {
        Reserved = 0,
        Reserved1 = 1,
        Unknown = 2,
        NotSupported = 3,
        Isa = 4,
        Mca = 5,
        Eisa = 6,
        Pci = 7,
        PcCard = 8,
        PlugAndPlay = 9,
        Apm = 10,
        FlashUpgradeable = 11,
        ShadowingAllowed = 12,
        VlVesa = 13,
        Escd = 14,
        BootFromCd = 15,
        SelectableBoot = 16,
        RomSocketed = 17,
        BootFromPcCard = 18,
        Edd = 19,
        JapaneseFloppyNec = 20,
        JapaneseFloppyToshiba = 21,
        Floppy525Inch360KB = 22,
        Floppy525Inch12MB = 23,
        Floppy35Inch720KB = 24,
        Floppy35Inch288MB = 25,
        PrintScreen = 26,
        Keyboard8042 = 27,
        Serial = 28,
        Printer = 29,
        CgaMonoVideo = 30,
        NecPc98 = 31,
        Acpi = 32,
        UsbLegacy = 33,
        Agp = 34,
        I2OBoot = 35,
        Ls120Boot = 36,
        AtapiZipBoot = 37,
        Boot1394 = 38,
        SmartBattery = 39,
    }
}
