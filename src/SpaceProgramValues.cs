using System.Collections.Generic;

/// <summary>
/// The space programs read from sp.csv, one entry per mission in each list.
/// </summary>
public class SpaceProgramValues
{
    public List<string> arr_spDates = new List<string>();
    public List<string> arr_spDescriptions = new List<string>();
    public List<string> arr_spNames = new List<string>();
    public List<string> arr_spTypes = new List<string>();
    public List<string> arr_spSpeeds = new List<string>();
    public List<string> arr_spDistances = new List<string>();
    public List<double> arr_spTimes = new List<double>();
    public List<double> arr_spCosts = new List<double>();
}
