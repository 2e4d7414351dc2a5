/*
 * Subcategory enums, one named after each DeviceCategory other than None and Other, each numbered
 * from 1 within its own enum. Because the numbers restart in every enum, a bare value means
 * nothing without its enum: 2 is Speakers in AudioSubCategory, Video in CameraSubCategory and
 * Router in NetworkSubCategory.
 */
using System;

namespace Intel.Wireless.ComputeContinuum.Dashboard.Model
{
    /// <summary>
    /// None of these enums defines 0, so a default or unset value of any of them matches no named
    /// member and prints as the number 0.
    /// </summary>
    public enum AudioSubCategory
    {
        Tuner = 1,
        Speakers = 2,
        PortableMusicPlayer = 3,
        Headset = 4,
        Headphones = 5,
        Microphone = 6,
    }

    public enum CameraSubCategory
    {
        DigitalStill = 1,
        Video = 2,
        Web = 3,
        Security = 4,
    }

    public enum ComputerSubCategory
    {
        PC = 1,
        Server = 2,
        MediaCenter = 3,
        UltraMobilePC = 4,
        Notebook = 5,
        Desktop = 6,
        MobileInternetDevice = 7,
        Netbook = 8,
    }

    public enum DisplaySubCategory
    {
        Television = 1,
        PictureFrame = 2,
        Projector = 3,
        Monitor = 4,
    }

    public enum GamingSubCategory
    {
        Xbox = 1,
        Xbox360 = 2,
        Playstation = 3,
        Console = 4,
        Device = 5,
    }

    public enum InputSubCategory
    {
        Keyboard = 1,
        Mouse = 2,
        Joystick = 3,
        Trackball = 4,
        GamingController = 5,
        Remote = 6,
        Touchscreen = 7,
        BiometricReader = 8,
        BarcodeReader = 9,
    }

    public enum MultimediaSubCategory
    {
        DAR = 1,
        PVR = 2,
        MCX = 3,
        SetTopBox = 4,
        Server = 5,
        PortableVideoPlayer = 6,
    }

    public enum NetworkSubCategory
    {
        AccessPoint = 1,
        Router = 2,
        Switch = 3,
        Gateway = 4,
    }

    public enum PhoneSubCategory
    {
        WindMobile = 1,
        SingleMode = 2,
        DualMode = 3,
        SmartphoneSingleMode = 4,
        SmartphoneDualMode = 5,
    }

    public enum PrintSubCategory
    {
        PrinterOrPrintServer = 1,
        Scanner = 2,
        Fax = 3,
        Copier = 4,
        AllInOne = 5,
    }

    public enum StorageSubCategory
    {
        /// <summary>
        /// This is the only member, so NAS is the single named value of StorageSubCategory.
        /// </summary>
        NAS = 1,
    }
}
