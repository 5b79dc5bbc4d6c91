using System;
using System.Collections.Generic;

/// <summary>
/// The space programs read from sp.csv, one entry per mission in each list.
/// </summary>
public class SpaceProgramValues
{
    public List<String> arr_spDates = new List<String>();
    public List<String> arr_spDescriptions = new List<String>();
    public List<String> arr_spNames = new List<String>();
    public List<String> arr_spTypes = new List<String>();
    public List<String> arr_spSpeeds = new List<String>();
    public List<String> arr_spDistances = new List<String>();
    public List<double> arr_spTimes = new List<double>();
    public List<double> arr_spCosts = new List<double>();
}
