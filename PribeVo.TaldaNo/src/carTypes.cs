/*
 * Loads a tree of car manufacturers and their models from an XML file and lets callers filter it
 * by a numeric type code. Read resolves the file path, asking the user to pick a file when the
 * path is blank or missing, then parses the document and hands its root to ReadRecursive.
 * ReadRecursive walks the nodes and fills the shared m_Manufacturers collection, carrying the
 * current manufacturer and model along. Find builds a filtered view over that collection. The
 * nested Manufacturer and Model classes choose their display name from the language held by
 * AlbeVioBase.
 */
namespace PribeVo.TaldaNo
{
  using System;
  using System.Collections.Generic;
  using System.Collections.ObjectModel;
  using System.IO;
  using System.Windows.Forms;
  using System.Xml;
  using log4net;
  using PribeVo.eco;
  using PribeVo.DravoTix;
  using PribeVo.TaldaNo.Resources;

  /// <summary>Car manufacturers and their models read from the car types file.
  /// </summary>
  public class CarTypes
  {
    #region Enumerations

    /// <summary>What gas did the car use
    /// </summary>
    public enum GasTypes
    {
      Unknown,
      NaturalGas,
      LiquefiedGas
    }

    #endregion

    #region Flags

    /// <summary>
    /// Values are single bits so they combine: Diesel | Electric gives 5, and Unknown (0) means no
    /// bit is set.
    /// </summary>
    [Flags]
    public enum FuelTypes : byte
    {
      Unknown = 0,
      Diesel = 1,
      Petrol = 2,
      Electric = 4,
      Gas = 8,
    }

    #endregion

    #region Variables

    private string m_Path2CarTypesXML = "";
    private Version m_FileVersion;
    private readonly Collection<Manufacturer> m_Manufacturers = new Collection<Manufacturer>();

    #endregion

    #region Constructors

    public CarTypes()
    {
      m_Path2CarTypesXML = "";
    }

    public CarTypes(string Path2CarTypesXML) : this()
    {
      m_Path2CarTypesXML = Path2CarTypesXML;
    }

    #endregion

    #region Members

    /// <summary>
    /// Returns the manufacturers that own at least one model whose petrol, diesel, electric or gas
    /// code equals TypeOfDrivenCar, each holding only its matching models; before Read has filled
    /// the list, the result is empty.
    /// </summary>
    public Collection<Manufacturer> Find(int TypeOfDrivenCar)
    {
      //using this dictionary to create a clone of the manufacturer and its models
      Dictionary<string, Manufacturer> temp = new Dictionary<string, Manufacturer>();
      foreach (Manufacturer manufacturer in m_Manufacturers)
      {
        foreach (Model model in manufacturer.Models)
        {
          if (model.CodeDiesel == TypeOfDrivenCar || model.CodePetrol == TypeOfDrivenCar || model.CodeElektro == TypeOfDrivenCar || model.CodeGas == TypeOfDrivenCar)
          {
            Manufacturer m = new Manufacturer();
            // Results are grouped by display name, so two manufacturers whose ToString gives the
            // same text merge into one entry. The new Manufacturer shares the source's Names
            // dictionary, and the models added are the same Model instances. For example, if a
            // manufacturer has models coded diesel 12 and petrol 30, Find(12) returns that
            // manufacturer with only the first model.
            if (temp.ContainsKey(manufacturer.ToString()))
            {
              m = temp[manufacturer.ToString()];
            }
            else
            {
              temp.Add(manufacturer.ToString(), m);
              m.Names = manufacturer.Names;
            }
            m.Models.Add(model);
          }
        }
      }
      Collection<Manufacturer> result = new Collection<Manufacturer>();
      foreach (string key in temp.Keys)
      {
        result.Add(temp[key]);
      }
      return result;
    }

    #endregion

    #region Properties

    public string Path2CarTypesXML
    {
      get
    {
      return m_Path2CarTypesXML;
    }
      set
    {
      m_Path2CarTypesXML = value;
    }
    }

    public Version FileVersion
    {
      get
      {
        return m_FileVersion;
      }
    }

    public Collection<Manufacturer> Manufacturers
    {
      get
      {
        return m_Manufacturers;
      }
    }

    #endregion

    #region Methodes

    public bool Read()
    {
      XmlDocument xmldoc = new XmlDocument();
      // A null resolver stops the document from fetching external resources such as external DTDs
      // or entities.
      xmldoc.XmlResolver = null;
      XmlElement xmlelem;
      try
      {
        // For a blank or missing path the user must confirm and pick a file; cancelling the prompt
        // returns false and leaves the loaded data untouched.
        if (m_Path2CarTypesXML.Trim().Length == 0 || !File.Exists(m_Path2CarTypesXML))
        {
          TaldaNo_MDSecoBase.Culture = System.Threading.Thread.CurrentThread.CurrentUICulture;
          if (MessageBox.Show(null, TaldaNo_MDSecoBase.CarTypesNotFound, TaldaNo_MDSecoBase.NotFoundCaption, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
          {
            //wait for user to select
            string[] files = Director.SelectFile(m_Path2CarTypesXML, "cartypes.xml", "cartypes.xml *.xml|*.xml");
            if (files.Length >= 1)
            {
              m_Path2CarTypesXML = files[0];
              // The chosen path is also stored on the AlbeVioBase instance.
              AlbeVioBase.GetInstance().CarTypesXmlPath = m_Path2CarTypesXML;
            }
            else if (files.Length == 0) //when no file was selected
            {
              FileStream fs = null;
              try
              {
                fs = new FileStream(m_Path2CarTypesXML, FileMode.Open);
              }
              catch (FileNotFoundException e)
              {
                MessageBox.Show(e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
              }
              finally
              {
                if (fs != null)
                {
                  fs.Close();
                }
              }
              return false;
            }
          }
          else
          {
            return false;
          }
        }
        xmldoc.Load(m_Path2CarTypesXML);
        // The list is cleared only after the document has loaded, so a failed load returns false
        // and keeps the manufacturers read earlier.
        m_Manufacturers.Clear();
      }
      catch(Exception)
      {
        return false;
      }
      xmlelem = xmldoc.DocumentElement;

      // Parsing runs outside the try, so a bad number, a bad version string or a missing language
      // attribute makes Read throw rather than return false.
      bool result = ReadRecursive(xmlelem, null, null);
      return result;
    }    
    /// <summary>
    /// Handles a node, then its first child, then its next sibling, so the whole tree is walked
    /// depth-first. A manufacturer or model node replaces the current object passed to its children
    /// and later siblings, which attaches each name and code element to the most recent
    /// manufacturer or model. It always returns true.
    /// </summary>
    private bool ReadRecursive(XmlNode xmlNode, Manufacturer currentManufacturer, Model currentModel)
    {
      if (xmlNode.Name == "cartypes" && xmlNode.Attributes["version"] != null)
      {
        m_FileVersion = new Version(xmlNode.Attributes["version"].Value);
      }

      if (xmlNode.Name == "manufacturer")
      {
        currentManufacturer = new Manufacturer();
        m_Manufacturers.Add(currentManufacturer);
      }
      if (xmlNode.Name == "name")
      {
        string textt = xmlNode.FirstChild.Value;
        // An element without attributes is stored under the empty-string key; otherwise its
        // language attribute is the key, and a repeated key for the same object makes
        // Dictionary.Add throw.
        if (xmlNode.Attributes == null || xmlNode.Attributes.Count == 0)
        {
          //OK default
          currentManufacturer.Names.Add("", textt);
        }
        else if (xmlNode.Attributes != null && xmlNode.Attributes.Count > 0)
        {
          string language = xmlNode.Attributes["language"].Value;
          currentManufacturer.Names.Add(language, textt);
        }
      }
      if (xmlNode.Name == "model")
      {
        currentModel = new Model();
        currentManufacturer.Models.Add(currentModel);
      }
      if (xmlNode.Name == "modelname")
      {
        string textt = xmlNode.FirstChild.Value;
        if (xmlNode.Attributes == null || xmlNode.Attributes.Count == 0)
        {
          currentModel.Names.Add("", textt);
        }
        else if (xmlNode.Attributes != null && xmlNode.Attributes.Count > 0)
        {
          string language = xmlNode.Attributes["language"].Value;
          currentModel.Names.Add(language, textt);
        }
      }
      if (xmlNode.Name == "modeltype")
      {
        // Code text is parsed with Convert.ToInt32; a code the file leaves out keeps its default
        // 0, so Find(0) matches any model that lacks one of the four codes.
        int modeltype = Convert.ToInt32(xmlNode.FirstChild.Value);
        currentModel.ModelType = modeltype;
      }
      if (xmlNode.Name == "codepetrol")
      {
        int codepetrol = Convert.ToInt32(xmlNode.FirstChild.Value);
        currentModel.CodePetrol = codepetrol;
      }
      if (xmlNode.Name == "codediesel")
      {
        int codediesel = Convert.ToInt32(xmlNode.FirstChild.Value);
        currentModel.CodeDiesel = codediesel;
      }
      if (xmlNode.Name == "codeelektro")
      {
        int codeelektro = Convert.ToInt32(xmlNode.FirstChild.Value);
        currentModel.CodeElektro = codeelektro;
      }
      if (xmlNode.Name == "codegas")
      {
        int codegas = Convert.ToInt32(xmlNode.FirstChild.Value);
        currentModel.CodeGas = codegas;
      }

      if (xmlNode.HasChildNodes)
      {
        ReadRecursive(xmlNode.FirstChild, currentManufacturer, currentModel);
      }

      if (xmlNode.NextSibling != null)
      {
        ReadRecursive(xmlNode.NextSibling, currentManufacturer, currentModel);
      }
      return true;
    }
    #endregion
    
    #region Classes

    public class Manufacturer
    {
      public Dictionary<string, string> Names = new Dictionary<string, string>();
      public Collection<Model> Models = new Collection<Model>();

      /// <summary>
      /// Uses the name for the language set on the AlbeVioBase instance, falling back to
      /// GetDefaultName when that language has no entry.
      /// </summary>
      public override string ToString()
      {
        string temp = "";
        AlbeVioBase eco = AlbeVioBase.GetInstance();
        if (Names.ContainsKey(eco.Language))
        {
          temp = Names[eco.Language];
        }
        else
        {
          temp = GetDefaultName();
        }
        return temp;
      }

      /// <summary>
      /// Returns the first name the dictionary enumerates, or an empty string when Names is empty.
      /// </summary>
      public string GetDefaultName()
      {
        string name = "";
        foreach (string key in Names.Keys)
        {
          name = Names[key];
          break;
        }
        return name;
      }
    }

    public class Model
    {
      // Attributes
      public int ModelType;
      public int CodePetrol;
      public int CodeDiesel;
      public int CodeElektro;
      public int CodeGas;

      public Dictionary<string, string> Names = new Dictionary<string, string>();

      /// <summary>
      /// Uses the same language lookup and fallback as Manufacturer.ToString, applied to the model
      /// names.
      /// </summary>
      public override string ToString()
      {
        string temp = "";
        AlbeVioBase eco = AlbeVioBase.GetInstance();
        if (Names.ContainsKey(eco.Language))
        {
          temp = Names[eco.Language];
        }
        else
        {
          temp = GetDefaultName();
        }
        return temp;
      }

      public string GetDefaultName()
      {
        string name = "";
        foreach (string key in Names.Keys)
        {
          name = Names[key];
          break;
        }
        return name;
      }
    }
    #endregion
  }
}
