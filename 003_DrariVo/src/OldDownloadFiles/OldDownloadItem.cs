using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using System.Windows.Media;

namespace OldDownloadFiles
{
  public class OldDownloadItem : INotifyPropertyChanged, IDisposable
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private PropertyChangedEventHandler propertyChanged = (PropertyChangedEventHandler) null;
    private bool isChecked;
    private string title;
    private string type;
    private string fileName;
    private string approxSize;
    private long length;
    private string fullPath;
    private ImageSource icon;
    private DateTime createdDate;
    private DateTime updatedDate;

    /// <summary>
    /// The add and remove accessors swap the delegate without a lock. If another thread changes the
    /// field between the read and the compare-exchange, the loop retries with the newer value.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged
    {
      add
      {
        PropertyChangedEventHandler changedEventHandler = this.propertyChanged;
        PropertyChangedEventHandler comparand;
        do
        {
          comparand = changedEventHandler;
          PropertyChangedEventHandler value2 = (PropertyChangedEventHandler) Delegate.Combine((Delegate) comparand, (Delegate) value);
          changedEventHandler = Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.propertyChanged, value2, comparand);
        }
        while (changedEventHandler != comparand);
      }
      remove
      {
        PropertyChangedEventHandler changedEventHandler = this.propertyChanged;
        PropertyChangedEventHandler comparand;
        do
        {
          comparand = changedEventHandler;
          PropertyChangedEventHandler value2 = (PropertyChangedEventHandler) Delegate.Remove((Delegate) comparand, (Delegate) value);
          changedEventHandler = Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.propertyChanged, value2, comparand);
        }
        while (changedEventHandler != comparand);
      }
    }

    /// <summary>
    /// An empty property name tells WPF bindings to refresh every property of the item. Any
    /// exception a handler throws is swallowed, so a setter never fails because of a listener.
    /// </summary>
    private void OnPropertyChanged(string propertyName = "")
    {
      try
      {
        // A null field means there are no subscribers.
        if (this.propertyChanged == null)
          return;
        this.propertyChanged((object) this, new PropertyChangedEventArgs(propertyName));
      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// Every setter stores the value first and then raises the change notification. Handlers
    /// therefore always read the new value.
    /// </summary>
    public bool IsChecked
    {
      get
      {
        return this.isChecked;
      }
      set
      {
        this.isChecked = value;
        this.OnPropertyChanged("");
      }
    }

    public string Title
    {
      get
      {
        return this.title;
      }
      set
      {
        this.title = value;
        this.OnPropertyChanged("");
      }
    }

    public string Type
    {
      get
      {
        return this.type;
      }
      set
      {
        this.type = value;
        this.OnPropertyChanged("");
      }
    }

    /// <summary>
    /// File name and byte length are exposed as methods rather than properties, so bindings cannot
    /// reach them.
    /// </summary>
    public string GetFileName()
    {
      return this.fileName;
    }

    public void SetFileName(string value)
    {
      this.fileName = value;
      this.OnPropertyChanged("");
    }

    public string ApproxSize
    {
      get
      {
        return this.approxSize;
      }
      set
      {
        this.approxSize = value;
        this.OnPropertyChanged("");
      }
    }

    public long GetLength()
    {
      return this.length;
    }

    public void SetLength(long value)
    {
      this.length = value;
      this.OnPropertyChanged("");
    }

    public string FullPath
    {
      get
      {
        return this.fullPath;
      }
      set
      {
        this.fullPath = value;
        this.OnPropertyChanged("");
      }
    }

    public ImageSource Icon
    {
      get
      {
        return this.icon;
      }
      set
      {
        this.icon = value;
        this.OnPropertyChanged("");
      }
    }

    public DateTime CreatedDate
    {
      get
      {
        return this.createdDate;
      }
      set
      {
        this.createdDate = value;
        this.OnPropertyChanged("");
      }
    }

    public DateTime UpdatedDate
    {
      get
      {
        return this.updatedDate;
      }
      set
      {
        this.updatedDate = value;
        this.OnPropertyChanged("");
      }
    }

    public void Dispose()
    {
      GC.Collect();
      GC.SuppressFinalize((object) this);
    }
  }
}
