/*
 * Maps hardware categories to WPF images, using two picture sets: a general set from
 * ..\Resources\Latest and a second set mostly from its DUResult subfolder. The static constructor
 * creates one BitmapImage per picture, then builds two integer-keyed tables (keys 0 to 206) that
 * point at those shared bitmaps, plus a table from category display names to those integer keys.
 * Callers use GetDeviceImage, which turns a name or a numeric id into a key and passes it to
 * GetDeviceImageById. That method picks a table by the forduresult flag. An unknown key, an
 * unmatched name or a caught exception falls back to key 205, and the picture behind 205 differs
 * between the two tables.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace DeviceImaging
{
    /// <summary>
    /// All state is static and is filled once by the static constructor before any member runs. If
    /// the constructor throws, the runtime reports a TypeInitializationException on every later use
    /// of the type, so none of its lookups can be reached.
    /// </summary>
    public static class DeviceImages
    {
        /// <summary>
        /// Integer key to picture from the general set, filled by LoadDeviceIcons.
        /// GetDeviceImageById reads it when forduresult is false. Many keys share one BitmapImage
        /// instance, because only references to the fields below are stored.
        /// </summary>
        private static Dictionary<int, ImageSource> deviceIcons = null;
        /// <summary>
        /// Integer key to picture from the result set, filled by LoadResultIcons and read when
        /// forduresult is true. It uses the same key range as deviceIcons, so one id selects the
        /// matching picture in either set.
        /// </summary>
        private static Dictionary<int, ImageSource> resultIcons = null;

        private static Dictionary<int, DrawingImage> drawingIcons = null;

        /// <summary>
        /// Category display name to integer key for the two icon tables. Lookups use the default
        /// string comparer, so a name must match exactly, including case and spacing.
        /// </summary>
        static Dictionary<string, int> deviceNameIds = null;


        /// <summary>
        /// Bitmaps for the general set. They are readonly, so only the static constructor can
        /// assign them. The null initializers run first and are then replaced by the loaded images.
        /// </summary>
        private static readonly BitmapImage bluetoothIcon = null;
        private static readonly BitmapImage cameraIcon = null;
        private static readonly BitmapImage controllersIcon = null;
        private static readonly BitmapImage monitorIcon = null;
        private static readonly BitmapImage hardDiskIcon = null;
        private static readonly BitmapImage sensorsIcon = null;
        private static readonly BitmapImage keyboardIcon = null;
        private static readonly BitmapImage mouseIcon = null;
        private static readonly BitmapImage routerIcon = null;
        private static readonly BitmapImage wifiIcon = null;
        private static readonly BitmapImage monitorsIcon = null;
        private static readonly BitmapImage processorsIcon = null;
        private static readonly BitmapImage printerIcon = null;
        private static readonly BitmapImage scannerIcon = null;
        private static readonly BitmapImage speakerIcon = null;
        private static readonly BitmapImage storageIcon = null;
        private static readonly BitmapImage systemDeviceIcon = null;
        private static readonly BitmapImage usbIcon = null;
        private static readonly BitmapImage portsIcon = null;
        private static readonly BitmapImage display = null;
        private static readonly BitmapImage softwareDeviceIcon = null;
        private static readonly BitmapImage standardPcIcon = null;


        /// <summary>
        /// Bitmaps for the result set. Like the general set, they are assigned only in the static
        /// constructor and are referenced, not copied, by the result table.
        /// </summary>
        private static readonly BitmapImage resultBluetoothIcon = null;
        private static readonly BitmapImage resultCameraIcon = null;
        private static readonly BitmapImage resultControllersIcon = null;
        private static readonly BitmapImage resultPlugMonitorIcon = null;
        private static readonly BitmapImage resultHardDiskIcon = null;
        private static readonly BitmapImage resultSensorsIcon = null;
        private static readonly BitmapImage resultAtaControllersIcon = null;
        private static readonly BitmapImage resultKeyboardIcon = null;
        private static readonly BitmapImage resultMouseIcon = null;
        private static readonly BitmapImage resultRouterIcon = null;
        private static readonly BitmapImage resultWifiIcon = null;
        private static readonly BitmapImage resultMonitorsIcon = null;
        private static readonly BitmapImage resultProcessorsIcon = null;
        private static readonly BitmapImage resultPrintersIcon = null;
        private static readonly BitmapImage resultScannerIcon = null;
        private static readonly BitmapImage resultSpeakerIcon = null;
        private static readonly BitmapImage resultStorageIcon = null;
        private static readonly BitmapImage resultSystemDeviceIcon = null;
        private static readonly BitmapImage resultUsbIcon = null;
        private static readonly BitmapImage resultPortsIcon = null;
        private static readonly BitmapImage resultDisplayIcon = null;
        private static readonly BitmapImage resultSoftwareDeviceIcon = null;


        /// <summary>
        /// Runs once, the first time the type is touched. Work happens in a fixed order: two
        /// external calls, then resets of the lookup fields, then creation of the bitmaps, then the
        /// three table builders.
        /// </summary>
        static DeviceImages()
        {

            // These two calls run before any field is reset or any bitmap is built, so their
            // effects come ahead of all image loading in this type.
            gSXj.kSXC.BSXE();
            oSwT.HSwG.mSjp();
            // The fields already start as null from their declarations. They stay null here until
            // the Load methods at the end of the constructor assign fresh dictionaries.
            deviceIcons = null;
            resultIcons = null;
            drawingIcons = null;
            deviceNameIds = null;

            //Device setting
            bluetoothIcon = new BitmapImage(new Uri("..\\Resources\\Latest\\settings-driver-backup-bluetooth.png", UriKind.Relative));
            // Each bitmap is created from a relative, backslash-separated path under
            // ..\Resources\Latest. Exactly one instance exists per field, and every table key that
            // names the field shares that instance.
            cameraIcon = new BitmapImage(new Uri("..\\Resources\\Latest\\settings-driver-backup-camera.png", UriKind.Relative));
            controllersIcon = new BitmapImage(new Uri("..\\Resources\\Latest\\settings-driver-backup-ode-ata-contorlers.png", UriKind.Relative));
            monitorIcon = new BitmapImage(new Uri("..\\Resources\\Latest\\settings-driver-backup-plug-monitor.png", UriKind.Relative));
            hardDiskIcon = new BitmapImage(new Uri("..\\Resources\\Latest\\settings-driver-backup-hard-disk.png", UriKind.Relative));
            sensorsIcon = new BitmapImage(new Uri("..\\Resources\\Latest\\settings-driver-backup-sensors.png", UriKind.Relative));
            keyboardIcon = new BitmapImage(new Uri("..\\Resources\\Latest\\settings-driver-backup-keyboard.png", UriKind.Relative));
            mouseIcon = new BitmapImage(new Uri("..\\Resources\\Latest\\settings-driver-backup-mouse.png", UriKind.Relative));
            routerIcon = new BitmapImage(new Uri("..\\Resources\\Latest\\settings-driver-backup-router.png", UriKind.Relative));
            wifiIcon = new BitmapImage(new Uri("..\\Resources\\Latest\\settings-driver-backup-wifi-connection.png", UriKind.Relative));
            // This field reads its file from the DUResult subfolder rather than from the
            // settings-driver-backup files beside it. The path is the same one used for
            // resultMonitorsIcon below.
            monitorsIcon = new BitmapImage(new Uri("..\\Resources\\Latest\\DUResult\\monitors.png", UriKind.Relative));
            processorsIcon = new BitmapImage(new Uri("..\\Resources\\Latest\\settings-driver-backup-processors.png", UriKind.Relative));
            printerIcon = new BitmapImage(new Uri("..\\Resources\\Latest\\settings-driver-backup-printer.png", UriKind.Relative));
            scannerIcon = new BitmapImage(new Uri("..\\Resources\\Latest\\settings-driver-backup-scanner.png", UriKind.Relative));
            speakerIcon = new BitmapImage(new Uri("..\\Resources\\Latest\\settings-driver-backup-speaker.png", UriKind.Relative));
            storageIcon = new BitmapImage(new Uri("..\\Resources\\Latest\\settings-driver-backup-storage.png", UriKind.Relative));
            systemDeviceIcon = new BitmapImage(new Uri("..\\Resources\\Latest\\settings-driver-backup-system-device.png", UriKind.Relative));
            usbIcon = new BitmapImage(new Uri("..\\Resources\\Latest\\settings-driver-backup-usb.png", UriKind.Relative));
            portsIcon = new BitmapImage(new Uri("..\\Resources\\Latest\\settings-driver-backup-ports.png", UriKind.Relative));
            display = new BitmapImage(new Uri("..\\Resources\\Latest\\settings-driver-backup-display-monitor.png", UriKind.Relative));
            softwareDeviceIcon = new BitmapImage(new Uri("..\\Resources\\Latest\\settings-driver-backup-software-device.png", UriKind.Relative));
            // This is the picture stored under key 205 in the general table, so it is what the
            // device view shows whenever a lookup falls back.
            standardPcIcon = new BitmapImage(new Uri("..\\Resources\\Latest\\settings-driver-backup-standard-pc.png", UriKind.Relative));


            // The result-set bitmaps all come from the DUResult subfolder. A few of them share a
            // base name with general-set files.
            resultBluetoothIcon = new BitmapImage(new Uri("..\\Resources\\Latest\\DUResult\\bluetooth-device.png", UriKind.Relative));
            resultCameraIcon = new BitmapImage(new Uri("..\\Resources\\Latest\\DUResult\\camera.png", UriKind.Relative));
            resultControllersIcon = new BitmapImage(new Uri("..\\Resources\\Latest\\DUResult\\ode-ata-contorlers.png", UriKind.Relative));
            resultPlugMonitorIcon = new BitmapImage(new Uri("..\\Resources\\Latest\\DUResult\\plug-monitor.png", UriKind.Relative));
            resultHardDiskIcon = new BitmapImage(new Uri("..\\Resources\\Latest\\DUResult\\hard-disk-drive.png", UriKind.Relative));
            resultSensorsIcon = new BitmapImage(new Uri("..\\Resources\\Latest\\DUResult\\sensors.png", UriKind.Relative));
            // This bitmap backs only keys 26 and 27 in the result table. The other controller keys
            // in that table use resultControllersIcon.
            resultAtaControllersIcon = new BitmapImage(new Uri("..\\Resources\\Latest\\DUResult\\settings-driver-backup-ode-ata-contorlers.png", UriKind.Relative));
            resultKeyboardIcon = new BitmapImage(new Uri("..\\Resources\\Latest\\DUResult\\keyboard-device.png", UriKind.Relative));
            resultMouseIcon = new BitmapImage(new Uri("..\\Resources\\Latest\\DUResult\\mouse.png", UriKind.Relative));
            resultRouterIcon = new BitmapImage(new Uri("..\\Resources\\Latest\\DUResult\\router.png", UriKind.Relative));
            resultWifiIcon = new BitmapImage(new Uri("..\\Resources\\Latest\\DUResult\\wifi-connection.png", UriKind.Relative));
            resultMonitorsIcon = new BitmapImage(new Uri("..\\Resources\\Latest\\DUResult\\monitors.png", UriKind.Relative));
            resultProcessorsIcon = new BitmapImage(new Uri("..\\Resources\\Latest\\DUResult\\processors.png", UriKind.Relative));
            resultPrintersIcon = new BitmapImage(new Uri("..\\Resources\\Latest\\DUResult\\printers.png", UriKind.Relative));
            resultScannerIcon = new BitmapImage(new Uri("..\\Resources\\Latest\\DUResult\\scanner.png", UriKind.Relative));
            resultSpeakerIcon = new BitmapImage(new Uri("..\\Resources\\Latest\\DUResult\\speaker.png", UriKind.Relative));
            resultStorageIcon = new BitmapImage(new Uri("..\\Resources\\Latest\\DUResult\\storage.png", UriKind.Relative));
            // This is the picture under key 205 in the result table, so it is the fallback
            // whenever forduresult is true.
            resultSystemDeviceIcon = new BitmapImage(new Uri("..\\Resources\\Latest\\DUResult\\system-device.png", UriKind.Relative));
            resultUsbIcon = new BitmapImage(new Uri("..\\Resources\\Latest\\DUResult\\usb-port.png", UriKind.Relative));
            resultPortsIcon = new BitmapImage(new Uri("..\\Resources\\Latest\\DUResult\\ports.png", UriKind.Relative));
            resultDisplayIcon = new BitmapImage(new Uri("..\\Resources\\Latest\\DUResult\\display.png", UriKind.Relative));
            resultSoftwareDeviceIcon = new BitmapImage(new Uri("..\\Resources\\Latest\\DUResult\\software-device.png", UriKind.Relative));


            // The tables must be built after every bitmap field is assigned, because Add stores
            // the field's current reference. If the tables were built earlier, their entries would
            // hold null.
            LoadDeviceIcons();
            LoadResultIcons();
            // The name table stores only integer keys, not images, so its place after the two icon
            // tables does not matter to its contents.
            LoadDeviceNames();
        }


        // device icons

        public static void LoadDeviceIcons()
        {
            // Replaces the table with a new dictionary and refills it. Because the old one is not
            // reused, calling this public method again does not hit duplicate keys. Dictionary.Add
            // throws ArgumentException on a repeated key, so adding an entry here with a key
            // already in use would make the static constructor fail.
            deviceIcons = null;
            deviceIcons = new Dictionary<int, ImageSource>();

            // Keys run without gaps from 0 to 206. Keys 0 to 5 and key 186 all point at the single
            // bluetoothIcon instance.
            deviceIcons.Add(0, bluetoothIcon);
            deviceIcons.Add(1, bluetoothIcon);
            deviceIcons.Add(2, bluetoothIcon);
            deviceIcons.Add(3, bluetoothIcon);
            deviceIcons.Add(4, bluetoothIcon);
            deviceIcons.Add(5, bluetoothIcon);

            deviceIcons.Add(6, cameraIcon);
            deviceIcons.Add(7, cameraIcon);
            deviceIcons.Add(8, cameraIcon);

            deviceIcons.Add(9, controllersIcon);
            deviceIcons.Add(10, controllersIcon);
            deviceIcons.Add(11, controllersIcon);
            deviceIcons.Add(12, controllersIcon);
            deviceIcons.Add(13, controllersIcon);
            deviceIcons.Add(14, controllersIcon);
            deviceIcons.Add(15, controllersIcon);
            deviceIcons.Add(16, controllersIcon);

            deviceIcons.Add(17, monitorIcon);
            deviceIcons.Add(18, monitorIcon);
            deviceIcons.Add(19, monitorIcon);

            deviceIcons.Add(20, hardDiskIcon);
            deviceIcons.Add(21, hardDiskIcon);
            deviceIcons.Add(22, hardDiskIcon);
            deviceIcons.Add(23, hardDiskIcon);
            deviceIcons.Add(24, hardDiskIcon);

            deviceIcons.Add(25, sensorsIcon);

            // Controller keys are not one block: 9 to 16, 26 to 27, 30 to 31, 139, 153 and 201 all
            // map to controllersIcon.
            deviceIcons.Add(26, controllersIcon);
            deviceIcons.Add(27, controllersIcon);

            deviceIcons.Add(28, keyboardIcon);
            deviceIcons.Add(29, mouseIcon);

            deviceIcons.Add(30, controllersIcon);
            deviceIcons.Add(31, controllersIcon);

            deviceIcons.Add(32, keyboardIcon);
            deviceIcons.Add(33, mouseIcon);

            // Keys 34 to 48 are network entries. Only 37 and 38 use the wifi picture, and the rest
            // use the router picture. The name table sends "Network adapters" to 37, which gives
            // the wifi picture.
            deviceIcons.Add(34, routerIcon);
            deviceIcons.Add(35, routerIcon);
            deviceIcons.Add(36, routerIcon);
            deviceIcons.Add(37, wifiIcon);
            deviceIcons.Add(38, wifiIcon);
            deviceIcons.Add(39, routerIcon);
            deviceIcons.Add(40, routerIcon);
            deviceIcons.Add(41, routerIcon);
            deviceIcons.Add(42, routerIcon);
            deviceIcons.Add(43, routerIcon);
            deviceIcons.Add(44, routerIcon);
            deviceIcons.Add(45, routerIcon);
            deviceIcons.Add(46, routerIcon);
            deviceIcons.Add(47, routerIcon);
            deviceIcons.Add(48, routerIcon);

            // Keys 49 to 51 use monitorIcon here, while the result table maps the same keys to
            // resultMonitorsIcon. The same key can therefore show different kinds of picture in
            // the two sets.
            deviceIcons.Add(49, monitorIcon);
            deviceIcons.Add(50, monitorIcon);
            deviceIcons.Add(51, monitorIcon);

            deviceIcons.Add(52, processorsIcon);

            deviceIcons.Add(53, printerIcon);
            deviceIcons.Add(54, printerIcon);
            deviceIcons.Add(55, printerIcon);
            deviceIcons.Add(56, printerIcon);

            deviceIcons.Add(57, scannerIcon);
            deviceIcons.Add(58, scannerIcon);
            deviceIcons.Add(59, scannerIcon);
            deviceIcons.Add(60, scannerIcon);

            deviceIcons.Add(61, speakerIcon);
            deviceIcons.Add(62, speakerIcon);
            deviceIcons.Add(63, speakerIcon);
            deviceIcons.Add(64, speakerIcon);
            deviceIcons.Add(65, speakerIcon);
            deviceIcons.Add(66, speakerIcon);
            deviceIcons.Add(67, speakerIcon);
            deviceIcons.Add(68, speakerIcon);
            deviceIcons.Add(69, speakerIcon);
            deviceIcons.Add(70, speakerIcon);
            deviceIcons.Add(71, speakerIcon);
            deviceIcons.Add(72, speakerIcon);
            deviceIcons.Add(73, speakerIcon);

            deviceIcons.Add(74, storageIcon);
            deviceIcons.Add(75, storageIcon);
            deviceIcons.Add(76, storageIcon);
            deviceIcons.Add(77, storageIcon);
            deviceIcons.Add(78, storageIcon);
            deviceIcons.Add(79, storageIcon);
            deviceIcons.Add(80, storageIcon);
            deviceIcons.Add(81, storageIcon);
            deviceIcons.Add(82, storageIcon);
            deviceIcons.Add(83, storageIcon);
            deviceIcons.Add(84, storageIcon);
            deviceIcons.Add(85, storageIcon);
            deviceIcons.Add(86, storageIcon);

            // Key 87, reached from the names "Computer" and "Security devices", shows the
            // system-device picture. Keys 88 and 89 right after it show the monitor picture.
            deviceIcons.Add(87, systemDeviceIcon);
            deviceIcons.Add(88, monitorIcon);
            deviceIcons.Add(89, monitorIcon);

            deviceIcons.Add(90, systemDeviceIcon);
            deviceIcons.Add(91, systemDeviceIcon);
            deviceIcons.Add(92, systemDeviceIcon);
            deviceIcons.Add(93, systemDeviceIcon);
            deviceIcons.Add(94, systemDeviceIcon);
            deviceIcons.Add(95, systemDeviceIcon);
            deviceIcons.Add(96, systemDeviceIcon);
            deviceIcons.Add(97, systemDeviceIcon);
            deviceIcons.Add(98, systemDeviceIcon);
            deviceIcons.Add(99, systemDeviceIcon);
            deviceIcons.Add(100, systemDeviceIcon);

            deviceIcons.Add(101, usbIcon);
            deviceIcons.Add(102, usbIcon);
            deviceIcons.Add(103, usbIcon);
            deviceIcons.Add(104, usbIcon);
            deviceIcons.Add(105, usbIcon);
            deviceIcons.Add(106, usbIcon);
            deviceIcons.Add(107, usbIcon);
            deviceIcons.Add(108, usbIcon);
            deviceIcons.Add(109, usbIcon);
            deviceIcons.Add(110, usbIcon);
            deviceIcons.Add(111, usbIcon);
            deviceIcons.Add(112, usbIcon);
            deviceIcons.Add(113, usbIcon);

            deviceIcons.Add(114, systemDeviceIcon);
            deviceIcons.Add(115, systemDeviceIcon);
            deviceIcons.Add(116, systemDeviceIcon);
            deviceIcons.Add(117, systemDeviceIcon);
            deviceIcons.Add(118, systemDeviceIcon);
            deviceIcons.Add(119, systemDeviceIcon);
            deviceIcons.Add(120, systemDeviceIcon);
            deviceIcons.Add(121, systemDeviceIcon);

            // Keys 122 and 123 are the only ones that use portsIcon. The name "Ports (COM & LPT)"
            // resolves to 122.
            deviceIcons.Add(122, portsIcon);
            deviceIcons.Add(123, portsIcon);

            deviceIcons.Add(124, systemDeviceIcon);
            deviceIcons.Add(125, systemDeviceIcon);
            deviceIcons.Add(126, systemDeviceIcon);
            deviceIcons.Add(127, systemDeviceIcon);
            deviceIcons.Add(128, systemDeviceIcon);
            deviceIcons.Add(129, systemDeviceIcon);
            deviceIcons.Add(130, systemDeviceIcon);
            deviceIcons.Add(131, systemDeviceIcon);
            deviceIcons.Add(132, systemDeviceIcon);
            deviceIcons.Add(133, systemDeviceIcon);
            deviceIcons.Add(134, systemDeviceIcon);

            // From here to 199 the keys alternate among usb, system-device, printer, router,
            // controller and keyboard pictures in short runs instead of category blocks. Changing
            // one entry needs a check of the key itself, not its neighbours.
            deviceIcons.Add(135, usbIcon);
            deviceIcons.Add(136, systemDeviceIcon);
            deviceIcons.Add(137, usbIcon);
            deviceIcons.Add(138, printerIcon);
            deviceIcons.Add(139, controllersIcon);
            deviceIcons.Add(140, systemDeviceIcon);

            deviceIcons.Add(141, routerIcon);
            deviceIcons.Add(142, routerIcon);
            deviceIcons.Add(143, routerIcon);
            deviceIcons.Add(144, routerIcon);
            deviceIcons.Add(145, routerIcon);

            deviceIcons.Add(146, usbIcon);
            deviceIcons.Add(147, usbIcon);
            deviceIcons.Add(148, routerIcon);
            deviceIcons.Add(149, keyboardIcon);

            deviceIcons.Add(150, monitorIcon);

            deviceIcons.Add(151, systemDeviceIcon);
            deviceIcons.Add(152, routerIcon);
            deviceIcons.Add(153, controllersIcon);

            deviceIcons.Add(154, systemDeviceIcon);
            deviceIcons.Add(155, routerIcon);
            deviceIcons.Add(156, routerIcon);

            deviceIcons.Add(157, systemDeviceIcon);
            deviceIcons.Add(158, systemDeviceIcon);
            deviceIcons.Add(159, systemDeviceIcon);

            deviceIcons.Add(160, routerIcon);

            deviceIcons.Add(161, usbIcon);

            deviceIcons.Add(162, systemDeviceIcon);
            deviceIcons.Add(163, systemDeviceIcon);

            deviceIcons.Add(164, printerIcon);

            deviceIcons.Add(165, usbIcon);
            deviceIcons.Add(166, usbIcon);

            deviceIcons.Add(167, systemDeviceIcon);
            deviceIcons.Add(168, systemDeviceIcon);

            deviceIcons.Add(169, routerIcon);
            deviceIcons.Add(170, usbIcon);

            deviceIcons.Add(171, routerIcon);
            deviceIcons.Add(172, routerIcon);

            deviceIcons.Add(173, systemDeviceIcon);
            deviceIcons.Add(174, systemDeviceIcon);

            deviceIcons.Add(175, usbIcon);

            deviceIcons.Add(176, systemDeviceIcon);
            deviceIcons.Add(177, systemDeviceIcon);
            deviceIcons.Add(178, systemDeviceIcon);
            deviceIcons.Add(179, systemDeviceIcon);
            deviceIcons.Add(180, systemDeviceIcon);
            deviceIcons.Add(181, systemDeviceIcon);
            deviceIcons.Add(182, systemDeviceIcon);
            deviceIcons.Add(183, systemDeviceIcon);
            deviceIcons.Add(184, systemDeviceIcon);
            deviceIcons.Add(185, systemDeviceIcon);

            deviceIcons.Add(186, bluetoothIcon);

            deviceIcons.Add(187, systemDeviceIcon);
            deviceIcons.Add(188, systemDeviceIcon);
            deviceIcons.Add(189, systemDeviceIcon);
            deviceIcons.Add(190, printerIcon);
            deviceIcons.Add(191, systemDeviceIcon);

            deviceIcons.Add(192, usbIcon);

            deviceIcons.Add(193, printerIcon);
            deviceIcons.Add(194, printerIcon);

            deviceIcons.Add(195, systemDeviceIcon);

            deviceIcons.Add(196, usbIcon);
            deviceIcons.Add(197, usbIcon);

            deviceIcons.Add(198, systemDeviceIcon);
            deviceIcons.Add(199, keyboardIcon);

            // Keys 200 to 206 each carry a distinct picture. Key 200 is the only user of display,
            // and key 204 is the only user of softwareDeviceIcon.
            deviceIcons.Add(200, display);
            deviceIcons.Add(201, controllersIcon);
            deviceIcons.Add(202, speakerIcon);
            deviceIcons.Add(203, printerIcon);
            deviceIcons.Add(204, softwareDeviceIcon);
            // Key 205 is the fallback read by GetDeviceImageById whenever a key is missing.
            // Removing this entry would make every fallback in the general set throw
            // KeyNotFoundException.
            deviceIcons.Add(205, standardPcIcon);
            deviceIcons.Add(206, sensorsIcon);
        }


        // driver update result icons

        public static void LoadResultIcons()
        {
            // Rebuilds the result table from scratch, in the same way as LoadDeviceIcons. Each key
            // from 0 to 206 maps to the result-set counterpart of the general entry. The
            // differences are keys 26 to 27 (resultAtaControllersIcon), 49 to 51
            // (resultMonitorsIcon), 17 to 19 and 88 to 89 and 150 (resultPlugMonitorIcon), and
            // 205.
            resultIcons = null;
            resultIcons = new Dictionary<int, ImageSource>();

            resultIcons.Add(0, resultBluetoothIcon);
            resultIcons.Add(1, resultBluetoothIcon);
            resultIcons.Add(2, resultBluetoothIcon);
            resultIcons.Add(3, resultBluetoothIcon);
            resultIcons.Add(4, resultBluetoothIcon);
            resultIcons.Add(5, resultBluetoothIcon);

            resultIcons.Add(6, resultCameraIcon);
            resultIcons.Add(7, resultCameraIcon);
            resultIcons.Add(8, resultCameraIcon);

            resultIcons.Add(9, resultControllersIcon);
            resultIcons.Add(10, resultControllersIcon);
            resultIcons.Add(11, resultControllersIcon);
            resultIcons.Add(12, resultControllersIcon);
            resultIcons.Add(13, resultControllersIcon);
            resultIcons.Add(14, resultControllersIcon);
            resultIcons.Add(15, resultControllersIcon);
            resultIcons.Add(16, resultControllersIcon);

            resultIcons.Add(17, resultPlugMonitorIcon);
            resultIcons.Add(18, resultPlugMonitorIcon);
            resultIcons.Add(19, resultPlugMonitorIcon);

            resultIcons.Add(20, resultHardDiskIcon);
            resultIcons.Add(21, resultHardDiskIcon);
            resultIcons.Add(22, resultHardDiskIcon);
            resultIcons.Add(23, resultHardDiskIcon);
            resultIcons.Add(24, resultHardDiskIcon);

            resultIcons.Add(25, resultSensorsIcon);

            // Keys 26 and 27 use the ATA controller picture, while 30 and 31 below fall back to
            // the general controller picture.
            resultIcons.Add(26, resultAtaControllersIcon);
            resultIcons.Add(27, resultAtaControllersIcon);
            resultIcons.Add(28, resultKeyboardIcon);
            resultIcons.Add(29, resultMouseIcon);

            resultIcons.Add(30, resultControllersIcon);
            resultIcons.Add(31, resultControllersIcon);
            resultIcons.Add(32, resultKeyboardIcon);
            resultIcons.Add(33, resultMouseIcon);

            resultIcons.Add(34, resultRouterIcon);
            resultIcons.Add(35, resultRouterIcon);
            resultIcons.Add(36, resultRouterIcon);

            resultIcons.Add(37, resultWifiIcon);
            resultIcons.Add(38, resultWifiIcon);

            resultIcons.Add(39, resultRouterIcon);
            resultIcons.Add(40, resultRouterIcon);
            resultIcons.Add(41, resultRouterIcon);
            resultIcons.Add(42, resultRouterIcon);
            resultIcons.Add(43, resultRouterIcon);
            resultIcons.Add(44, resultRouterIcon);
            resultIcons.Add(45, resultRouterIcon);
            resultIcons.Add(46, resultRouterIcon);
            resultIcons.Add(47, resultRouterIcon);
            resultIcons.Add(48, resultRouterIcon);

            // The name "Monitors" resolves to 49, so with forduresult true it yields
            // resultMonitorsIcon, and with false it yields monitorIcon.
            resultIcons.Add(49, resultMonitorsIcon);
            resultIcons.Add(50, resultMonitorsIcon);
            resultIcons.Add(51, resultMonitorsIcon);

            resultIcons.Add(52, resultProcessorsIcon);

            resultIcons.Add(53, resultPrintersIcon);
            resultIcons.Add(54, resultPrintersIcon);
            resultIcons.Add(55, resultPrintersIcon);
            resultIcons.Add(56, resultPrintersIcon);

            resultIcons.Add(57, resultScannerIcon);
            resultIcons.Add(58, resultScannerIcon);
            resultIcons.Add(59, resultScannerIcon);
            resultIcons.Add(60, resultScannerIcon);

            resultIcons.Add(61, resultSpeakerIcon);
            resultIcons.Add(62, resultSpeakerIcon);
            resultIcons.Add(63, resultSpeakerIcon);
            resultIcons.Add(64, resultSpeakerIcon);
            resultIcons.Add(65, resultSpeakerIcon);
            resultIcons.Add(66, resultSpeakerIcon);
            resultIcons.Add(67, resultSpeakerIcon);
            resultIcons.Add(68, resultSpeakerIcon);
            resultIcons.Add(69, resultSpeakerIcon);
            resultIcons.Add(70, resultSpeakerIcon);
            resultIcons.Add(71, resultSpeakerIcon);
            resultIcons.Add(72, resultSpeakerIcon);
            resultIcons.Add(73, resultSpeakerIcon);

            resultIcons.Add(74, resultStorageIcon);
            resultIcons.Add(75, resultStorageIcon);
            resultIcons.Add(76, resultStorageIcon);
            resultIcons.Add(77, resultStorageIcon);
            resultIcons.Add(78, resultStorageIcon);
            resultIcons.Add(79, resultStorageIcon);
            resultIcons.Add(80, resultStorageIcon);
            resultIcons.Add(81, resultStorageIcon);
            resultIcons.Add(82, resultStorageIcon);
            resultIcons.Add(83, resultStorageIcon);
            resultIcons.Add(84, resultStorageIcon);
            resultIcons.Add(85, resultStorageIcon);
            resultIcons.Add(86, resultStorageIcon);

            resultIcons.Add(87, resultSystemDeviceIcon);
            resultIcons.Add(88, resultPlugMonitorIcon);
            resultIcons.Add(89, resultPlugMonitorIcon);

            resultIcons.Add(90, resultSystemDeviceIcon);
            resultIcons.Add(91, resultSystemDeviceIcon);
            resultIcons.Add(92, resultSystemDeviceIcon);
            resultIcons.Add(93, resultSystemDeviceIcon);
            resultIcons.Add(94, resultSystemDeviceIcon);
            resultIcons.Add(95, resultSystemDeviceIcon);
            resultIcons.Add(96, resultSystemDeviceIcon);
            resultIcons.Add(97, resultSystemDeviceIcon);
            resultIcons.Add(98, resultSystemDeviceIcon);
            resultIcons.Add(99, resultSystemDeviceIcon);
            resultIcons.Add(100, resultSystemDeviceIcon);

            resultIcons.Add(101, resultUsbIcon);
            resultIcons.Add(102, resultUsbIcon);
            resultIcons.Add(103, resultUsbIcon);
            resultIcons.Add(104, resultUsbIcon);
            resultIcons.Add(105, resultUsbIcon);
            resultIcons.Add(106, resultUsbIcon);
            resultIcons.Add(107, resultUsbIcon);
            resultIcons.Add(108, resultUsbIcon);
            resultIcons.Add(109, resultUsbIcon);
            resultIcons.Add(110, resultUsbIcon);
            resultIcons.Add(111, resultUsbIcon);
            resultIcons.Add(112, resultUsbIcon);
            resultIcons.Add(113, resultUsbIcon);

            resultIcons.Add(114, resultSystemDeviceIcon);
            resultIcons.Add(115, resultSystemDeviceIcon);
            resultIcons.Add(116, resultSystemDeviceIcon);
            resultIcons.Add(117, resultSystemDeviceIcon);
            resultIcons.Add(118, resultSystemDeviceIcon);
            resultIcons.Add(119, resultSystemDeviceIcon);
            resultIcons.Add(120, resultSystemDeviceIcon);
            resultIcons.Add(121, resultSystemDeviceIcon);

            resultIcons.Add(122, resultPortsIcon);
            resultIcons.Add(123, resultPortsIcon);

            resultIcons.Add(124, resultSystemDeviceIcon);
            resultIcons.Add(125, resultSystemDeviceIcon);
            resultIcons.Add(126, resultSystemDeviceIcon);
            resultIcons.Add(127, resultSystemDeviceIcon);
            resultIcons.Add(128, resultSystemDeviceIcon);
            resultIcons.Add(129, resultSystemDeviceIcon);
            resultIcons.Add(130, resultSystemDeviceIcon);
            resultIcons.Add(131, resultSystemDeviceIcon);
            resultIcons.Add(132, resultSystemDeviceIcon);
            resultIcons.Add(133, resultSystemDeviceIcon);
            resultIcons.Add(134, resultSystemDeviceIcon);

            resultIcons.Add(135, resultUsbIcon);
            resultIcons.Add(136, resultSystemDeviceIcon);
            resultIcons.Add(137, resultUsbIcon);
            resultIcons.Add(138, resultPrintersIcon);
            resultIcons.Add(139, resultControllersIcon);
            resultIcons.Add(140, resultSystemDeviceIcon);

            resultIcons.Add(141, resultRouterIcon);
            resultIcons.Add(142, resultRouterIcon);
            resultIcons.Add(143, resultRouterIcon);
            resultIcons.Add(144, resultRouterIcon);
            resultIcons.Add(145, resultRouterIcon);

            resultIcons.Add(146, resultUsbIcon);
            resultIcons.Add(147, resultUsbIcon);
            resultIcons.Add(148, resultRouterIcon);
            resultIcons.Add(149, resultKeyboardIcon);

            resultIcons.Add(150, resultPlugMonitorIcon);

            resultIcons.Add(151, resultSystemDeviceIcon);
            resultIcons.Add(152, resultRouterIcon);
            resultIcons.Add(153, resultControllersIcon);

            resultIcons.Add(154, resultSystemDeviceIcon);
            resultIcons.Add(155, resultRouterIcon);
            resultIcons.Add(156, resultRouterIcon);

            resultIcons.Add(157, resultSystemDeviceIcon);
            resultIcons.Add(158, resultSystemDeviceIcon);
            resultIcons.Add(159, resultSystemDeviceIcon);

            resultIcons.Add(160, resultRouterIcon);

            resultIcons.Add(161, resultUsbIcon);

            resultIcons.Add(162, resultSystemDeviceIcon);
            resultIcons.Add(163, resultSystemDeviceIcon);

            resultIcons.Add(164, resultPrintersIcon);

            resultIcons.Add(165, resultUsbIcon);
            resultIcons.Add(166, resultUsbIcon);

            resultIcons.Add(167, resultSystemDeviceIcon);
            resultIcons.Add(168, resultSystemDeviceIcon);

            resultIcons.Add(169, resultRouterIcon);
            resultIcons.Add(170, resultUsbIcon);

            resultIcons.Add(171, resultRouterIcon);
            resultIcons.Add(172, resultRouterIcon);

            resultIcons.Add(173, resultSystemDeviceIcon);
            resultIcons.Add(174, resultSystemDeviceIcon);

            resultIcons.Add(175, resultUsbIcon);

            resultIcons.Add(176, resultSystemDeviceIcon);
            resultIcons.Add(177, resultSystemDeviceIcon);
            resultIcons.Add(178, resultSystemDeviceIcon);
            resultIcons.Add(179, resultSystemDeviceIcon);
            resultIcons.Add(180, resultSystemDeviceIcon);
            resultIcons.Add(181, resultSystemDeviceIcon);
            resultIcons.Add(182, resultSystemDeviceIcon);
            resultIcons.Add(183, resultSystemDeviceIcon);
            resultIcons.Add(184, resultSystemDeviceIcon);
            resultIcons.Add(185, resultSystemDeviceIcon);

            resultIcons.Add(186, resultBluetoothIcon);

            resultIcons.Add(187, resultSystemDeviceIcon);
            resultIcons.Add(188, resultSystemDeviceIcon);
            resultIcons.Add(189, resultSystemDeviceIcon);
            resultIcons.Add(190, resultPrintersIcon);
            resultIcons.Add(191, resultSystemDeviceIcon);

            resultIcons.Add(192, resultUsbIcon);

            resultIcons.Add(193, resultPrintersIcon);
            resultIcons.Add(194, resultPrintersIcon);

            resultIcons.Add(195, resultSystemDeviceIcon);

            resultIcons.Add(196, resultUsbIcon);
            resultIcons.Add(197, resultUsbIcon);

            resultIcons.Add(198, resultSystemDeviceIcon);
            resultIcons.Add(199, resultKeyboardIcon);

            // As in the general table, keys 200 to 206 close the range. Key 200 is the only key
            // that uses resultDisplayIcon.
            resultIcons.Add(200, resultDisplayIcon);
            resultIcons.Add(201, resultControllersIcon);
            resultIcons.Add(202, resultSpeakerIcon);
            resultIcons.Add(203, resultPrintersIcon);
            resultIcons.Add(204, resultSoftwareDeviceIcon);
            // Unlike the general table, key 205 here points at the system-device picture rather
            // than a standard-PC picture. Every result-set fallback therefore shows
            // resultSystemDeviceIcon.
            resultIcons.Add(205, resultSystemDeviceIcon);
            resultIcons.Add(206, resultSensorsIcon);
        }

        /// <summary>
        /// Builds the name-to-key table. Several names share a key: 20 is used by six names, 198 by
        /// three, and 61, 87, 17 and 101 by two each. Worked case: "Print queues" gives key 193,
        /// which selects printerIcon or resultPrintersIcon.
        /// </summary>
        static void LoadDeviceNames()
        {
            // The try guards the Adds. A repeated name would throw ArgumentException, and the
            // catch would then leave the table holding only the names added before it.
            try
            {
                deviceNameIds = null;
                deviceNameIds = new Dictionary<string, int>();

                // The keys are category names compared exactly, so "keyboards" in lower case would
                // not match "Keyboards" and would fall through to the numeric id or to 205.
                deviceNameIds.Add("Audio inputs and outputs" , 61);
                deviceNameIds.Add("Computer" , 87);
                deviceNameIds.Add("Disk drives" , 20);
                deviceNameIds.Add("Display adapters" , 17);
                // Both spellings are separate keys pointing at 17, so either form of the category
                // name resolves to the same picture.
                deviceNameIds.Add("Display adaptors" , 17);
                deviceNameIds.Add("Human Interface Devices" , 30);
                deviceNameIds.Add("IDE ATA/ATAPI controllers" , 20);
                deviceNameIds.Add("Keyboards" , 199);
                deviceNameIds.Add("Mice and other pointing devices" , 29);
                deviceNameIds.Add("Monitors" , 49);
                deviceNameIds.Add("Network adapters" , 37);
                deviceNameIds.Add("Ports (COM & LPT)" , 122);
                deviceNameIds.Add("Print queues" , 193);
                deviceNameIds.Add("Processors" , 52);
                deviceNameIds.Add("Security devices" , 87);
                deviceNameIds.Add("Sensors" , 206);
                deviceNameIds.Add("Software devices" , 204);
                deviceNameIds.Add("Sound, video and game controllers" , 61);
                deviceNameIds.Add("Storage controllers" , 20);
                deviceNameIds.Add("Storage volume shadow copies" , 20);
                deviceNameIds.Add("Storage volumes" , 20);
                deviceNameIds.Add("System devices" , 49);
                deviceNameIds.Add("Universal Serial Bus controllers" , 101);
                deviceNameIds.Add("Universal Serial Bus devices" , 101);
                deviceNameIds.Add("Portable Devices" , 198);
                deviceNameIds.Add("Other devices" , 198);
                deviceNameIds.Add("Modems" , 171);
                deviceNameIds.Add("DVD/CD-ROM drives" , 198);
                deviceNameIds.Add("Archive" , 20);
            }
            catch (Exception ex)
            {
                // Only the exception message is logged. The method returns normally, so the static
                // constructor continues and the class stays usable with whatever names were added.
                bDP.yDo.YDJ("UCDriverRestore | LoadDeviceNames(1) | Exception - " + ex.Message);
            }
        }


        // get DriverUpdater, DriverBackup, DriverRestore device image

        private static ImageSource GetDeviceImageById(int uname, bool forduresult)
        {
            // Chooses the table from forduresult, then returns the entry for the key, or the
            // key-205 entry when the key is absent. Worked case: key 54 with forduresult false
            // gives printerIcon, and key 500 gives standardPcIcon.
            try
            {
                if (forduresult)
                {
                    if (resultIcons.ContainsKey(uname))
                    {
                        return resultIcons[uname];
                    }
                    else
                    {
                        // Any key outside 0 to 206, including a negative key, ends here and yields
                        // resultSystemDeviceIcon.
                        return resultIcons[205];
                    }
                }
                else
                {
                    if (deviceIcons.ContainsKey(uname))
                    {
                        return deviceIcons[uname];
                    }
                    else
                    {
                        // The general-set fallback. Key 205 in that table holds standardPcIcon.
                        return deviceIcons[205];
                    }
                }
            }

            catch (Exception ex)
            {
                // The exception is logged and the key-205 entry of the same table is returned. An
                // exception raised inside this catch block is not caught here and passes to the
                // caller.
                F6tU.h6tV.k6tA.YVq("GetDeviceImage:: ", ex);
                if (forduresult)
                {
                    return resultIcons[205];
                }
                else
                {
                    return deviceIcons[205];
                }
            }
        }


        /// <summary>
        /// Resolves a category name first and uses the numeric uid only when the name is not in the
        /// table. A matching name always wins over uid: GetDeviceImage("Keyboards", false, 54)
        /// returns keyboardIcon from key 199, not the printer picture for 54.
        /// </summary>
        public static ImageSource GetDeviceImage(string uname, bool forduresult, int uid = 0)
        {
            try
            {
                // A null uname makes ContainsKey throw ArgumentNullException. The catch below logs
                // it, and the method still returns the key-205 picture.
                if (deviceNameIds.ContainsKey(uname))
                {
                    return GetDeviceImageById(deviceNameIds[uname], forduresult);
                }
                else
                {
                    // A uid of 0 counts as no id, so key 0 can never be reached through uid. An
                    // unmatched name with uid 0 goes straight to the 205 fallback.
                    if (uid != 0)
                    {
                        // The uid is passed through as given, so an id outside the table still
                        // gets the 205 picture from GetDeviceImageById.
                        return GetDeviceImageById(uid, forduresult);
                    }
                }
            }

            catch (Exception ex)
            {
                // After logging, control reaches the final return below, so a caught exception
                // still produces an image.
                F6tU.h6tV.k6tA.YVq("GetDeviceImage:: ", ex);
            }
            // Reached when the name is unmatched and uid is 0, or after a caught exception. Worked
            // case: GetDeviceImage("Printers", true) with no uid returns resultSystemDeviceIcon.
            return GetDeviceImageById(205, forduresult);
        }
    }
}
