/*
 * Base implementation of IEcoObject that holds only bookkeeping state: a lazily created key, a
 * file name and changed and deleted flags. Its load, save and form methods are virtual
 * placeholders that report failure or return null, and derived types override them to supply real
 * behaviour.
 */
namespace PribeVo.TaldaNo
{
  using System;
  using System.Windows.Forms;

  /// <summary>Eco Object
  /// </summary>
  public class EcoObject : IEcoObject
  {
    #region Members

    public static Control GetOptionControl()
    {
      return null; 
    }
    #endregion

    #region Variables
    private string m_Key = "";
    private string m_Filename = "";
    private bool m_bIsChanged;
    private bool m_IsDeleted;
    #endregion

    #region Properties

    public bool IsDeleted
    {
      get
      {
        return m_IsDeleted;
      }
      set
      {
        m_IsDeleted = value;
      }
    }

    public virtual bool IsChanged
    {
      get
      {
        return m_bIsChanged;
      }
      set
      {
        m_bIsChanged = value;
      }
    }

    public string Filename
    {
      get
      {
        return m_Filename;
      }
      set
      {
        m_Filename = value;
      }
    }

    /// <summary>
    /// The key is created on first read, when an empty key is replaced by a new GUID string, so
    /// after that it stays the same for this object unless a derived type sets it.
    /// </summary>
    public virtual string Key
    {
      get
      {
        if(m_Key.Length == 0)
        {
          Guid cKey = Guid.NewGuid();
          m_Key = cKey.ToString();
        }
        return m_Key;
      }
      protected set
      {
        m_Key = value;
      }
    }
    #endregion

    #region Load / Save
    /// <summary>The base object holds no data: nothing is loaded.</summary>
    public virtual bool Load(string Filepath)
    {
      return false;
    }
    public virtual bool Load(System.IO.TextReader textreader)
    {
      return false;
    }
    /// <summary>The base object holds no data: nothing is saved.</summary>
    public virtual bool Save(string Filepath)
    {
      return false;
    }
    public virtual bool Save(System.IO.Stream stream)
    {
      return false;
    }
    #endregion

    #region Getform
    public virtual Form GetForm()
    {
      return null;
    }
    public virtual Form GetForm(Form Parent)
    {
      return null;
    }    
    #endregion

    #region Clone
    /// <summary>
    /// Reading Key here makes the original create its GUID first, so the copy and the original
    /// share one key; the copy is always a plain EcoObject, so derived types override this to copy
    /// their own data.
    /// </summary>
    public virtual IEcoObject Clone()
    {
      EcoObject copy = new EcoObject();
      copy.Filename = Filename;
      copy.IsChanged = IsChanged;
      copy.IsDeleted = IsDeleted;
      copy.Key = Key;
      return copy;
    }
    #endregion
  }
}
