/*
 * Declares a class whose only state is two private string fields.
 */
using System.Drawing.Design;
using System.Windows.Forms.DataVisualization.Charting;


namespace WifiScanner
{
    class AccessPoint
    {
       
        string _name;
        string _mac;

    } 
 }
