/*
 * Styles diagram ports. The overflow, buffer and flow-through ports are coloured red, green and
 * blue, can optionally get their display name, and are marked to accept a single link. All of them
 * then get the shared small size and a hidden 7-point label from setDefaultPort. setAllPort
 * instead turns every port of a node black and applies the same defaults.
 */
using Northwoods.Go;
using System.Drawing;
using TorvoVo.Resources;
using TorvoVo.DataModel;

namespace TorvoVo.nodes
{
    public static class PortsUtl
    {
        /// <summary>
        /// When nameFlg is false, the port keeps its existing name, and only its colour, link rule
        /// and size change.
        /// </summary>
        public static void setOverstromenPort(GoGeneralNodePort portTopping,bool nameFlg)
        {
            portTopping.BrushColor = Color.Red;
            if (nameFlg)
            {
                portTopping.Name = GeneralForm.Port_Overflow;
            }
            portTopping.IsValidSingleLink = true;
            setDefaultPort(portTopping);
        }

        public static void setBufferenPort(GoGeneralNodePort portbufferen, bool nameFlg)
        {
            portbufferen.BrushColor = Color.Green;
            if (nameFlg)
            {
                portbufferen.Name = GeneralForm.Port_Buffer;
            }
            portbufferen.IsValidSingleLink = true;
            setDefaultPort(portbufferen);
        }

        public static void setDoorstromenPort(GoGeneralNodePort portdoorstromen, bool nameFlg)
        {
            portdoorstromen.BrushColor = Color.Blue;
            if (nameFlg)
            {
                portdoorstromen.Name = GeneralForm.Port_Flow_Through;
            }
            portdoorstromen.IsValidSingleLink = true;
            setDefaultPort(portdoorstromen);
        }

        public static void setDefaultPort(GoGeneralNodePort port)
        {
            port.Label.FontSize = 7;
            port.Label.Visible = false;
            port.Height = 14;
            port.Width = 10;
        }

        /// <summary>
        /// Every port must be a GoGeneralNodePort, because the cast throws for any other type.
        /// Names and the single-link setting are left as they are.
        /// </summary>
        public static void setAllPort(GoNodePortEnumerator ports)
        {
            GoGeneralNodePort tmp;

            foreach (IGoPort port in ports)
            {
                tmp = (GoGeneralNodePort)port;
                tmp.BrushColor = Color.Black;

                setDefaultPort(tmp);
            }
        }
    }
}
