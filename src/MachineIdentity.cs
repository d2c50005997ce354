/*
 * Builds one identifier string for the machine and keeps it for the life of the process.
 * GetMachineId asks WMI for the baseboard serial, then the processor ID, then the BIOS serial, and
 * last the physical address of the first network adapter, taking the first result that is neither
 * null nor empty. Each lookup swallows its own exceptions and yields null or empty instead, so a
 * failure only moves the chain on to the next source. Only when all four come back empty does
 * GetMachineId throw.
 */
using Microsoft.Win32;
using System;
using System.Linq;
using System.Management;
using System.Net.NetworkInformation;
using System.Windows;
using System.Windows.Controls;

public sealed class MachineIdentity
{
    /// <summary>
    /// Cached result, set only on success, so a call that throws leaves it empty and the next call
    /// runs all four lookups again.
    /// </summary>
    private static string _uID;
    public static string GetMachineId()
    {
        if (string.IsNullOrEmpty(_uID))
        {
            string returnData = ObtainMotherBoardNumber();

            if (string.IsNullOrEmpty(returnData))
            {
                returnData = ObtainCPUNumber();

                if (string.IsNullOrEmpty(returnData))
                {
                    returnData = ObtainBiosNumber();

                    if (string.IsNullOrEmpty(returnData))
                    {
                        returnData = ObtainMACNumber();

                        if (string.IsNullOrEmpty(returnData))
                            throw new InvalidOperationException("UID could not be created");
                        else
                            _uID = returnData;
                    }
                    else
                        _uID = returnData;
                }
                else
                    _uID = returnData;
            }
            else
                _uID = returnData;
        }

        return _uID;
    }

    private static string ObtainMotherBoardNumber()
    {
        string mbSerialNumber = String.Empty;

        try
        {
            var searcher = new ManagementObjectSearcher("Select * From Win32_BaseBoard");
            ManagementObjectCollection items = searcher.Get();
            foreach (ManagementObject item in items)
            {
                mbSerialNumber = (string)item["SerialNumber"];

                if (!string.IsNullOrEmpty(mbSerialNumber))
                {
                    // A board that reports the text None counts as having no serial, which hands
                    // the chain on to the processor ID.
                    if (mbSerialNumber == "None")
                        return null;
                    
                    else
                        break;
                }
            }
        }
        catch (Exception)
        {
        }

        // Spaces are stripped, so a serial such as "AB 12 C" becomes "AB12C".
        if (!string.IsNullOrEmpty(mbSerialNumber))
            return mbSerialNumber.Replace(" ", string.Empty);
        else
            return null;
    }

    private static string ObtainCPUNumber()
    {
        string cpuSerialNumber = string.Empty;

        try
        {
            ManagementObjectCollection items = null;
            var searcher = new ManagementObjectSearcher("Select * from Win32_Processor");
            items = searcher.Get();

            // With several processors the loop keeps the ID of the last one, and a missing
            // property gives null.
            foreach (ManagementObject item in items)
            {
                cpuSerialNumber = (string)item["ProcessorID"];
            }

            return cpuSerialNumber;
        }
        catch (Exception)
        {
        }

        return null;
    }

    private static string ObtainBiosNumber()
    {
        string biosNmb = string.Empty;

        try
        {
            ManagementObjectCollection items = null;
            var searcher = new ManagementObjectSearcher("SELECT * FROM Win32_BIOS");
            items = searcher.Get();

            // As with the processor lookup, the last BIOS entry wins.
            foreach (ManagementObject item in items)
            {
                biosNmb = (string)item["SerialNumber"];
            }

            return biosNmb;
        }
        catch (Exception)
        {
        }

        return null;
    }

    private static string ObtainMACNumber()
    {
        string mac = string.Empty;

        try
        {
            IPGlobalProperties adapterProperties = IPGlobalProperties.GetIPGlobalProperties();
            NetworkInterface[] adapters = NetworkInterface.GetAllNetworkInterfaces();

            // The address is read only when more than one adapter exists; with one or none the
            // empty string is returned and GetMachineId throws.
            if (adapters.Count() > 1)
            {
                NetworkInterface adapter = adapters[0];
                mac = adapter.GetPhysicalAddress().ToString();
            }

            return mac;
        }
        catch (Exception)
        {
        }

        return null;
    }
}
