/*
 * Keeps a left and a right shoe size code as integers, with -1 meaning unset, and converts them to
 * and from a single "left/right" text. Codes are matched against the PlantaPressVariants names
 * first and against plain integers second, and the text shows both sides whenever at least one is
 * set. Each property change raises PropertyChanged, and changing a side also announces
 * ShoeSizeCodesText so bound views refresh the combined text.
 */
using System;
using System.Linq;
using VisuPress.Logging;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using VisuPress.Extensions;

namespace VisuPress.CoreTypes
{
  public class ShoeSizeCodes : INotifyPropertyChanged
  {
    public event PropertyChangedEventHandler PropertyChanged;

    protected void NotifyPropertyChanged([CallerMemberName] string propertyName = null)
    {
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    protected int m_nShoeSizeCodeLeft = -1;
    private int m_nShoeSizeCodeRight = -1;
    private char m_cLeftRightSeperator = '/';

    public ShoeSizeCodes()
    {
      ShoeSizeCodeLeft = -1;
      ShoeSizeCodeRight = -1;
    }

    public ShoeSizeCodes(string shoeSizeCodesText)
    {
      ShoeSizeCodesText = shoeSizeCodesText;
    }

    public ShoeSizeCodes(PlantaPressVariants leftSide, PlantaPressVariants rightSide)
    {
      ShoeSizeCodeLeft = (int)leftSide;
      ShoeSizeCodeRight = (int)rightSide;
    }

    public ShoeSizeCodes(ShoeSizeCodes other)
    {
      LeftRightSeperator = other.LeftRightSeperator;
      ShoeSizeCodeLeft = other.ShoeSizeCodeLeft;
      ShoeSizeCodeRight = other.ShoeSizeCodeRight;
    }

    public string ShoeSizeCodesText
    {
      get {
        string strAuxLeft = "";
        string strAuxRight = "";

        // When only one side is set, the text repeats it on both sides, so left 3 with right -1
        // reads back as the left value twice. Parsing that text then sets both sides, so a single
        // unset side does not survive a round trip.
        if (ShoeSizeCodeLeft == -1 && ShoeSizeCodeRight == -1) {
          return "";
        } else if (ShoeSizeCodeLeft != -1 && ShoeSizeCodeRight == -1) {
          try {
            strAuxLeft = ((PlantaPressVariants)ShoeSizeCodeLeft).Stringified();
          } catch (Exception) {
            strAuxLeft = ShoeSizeCodeLeft.ToString();
          }
          strAuxRight = strAuxLeft;
        } else if (ShoeSizeCodeLeft == -1 && ShoeSizeCodeRight != -1) {
          try {
            strAuxRight = ((PlantaPressVariants)ShoeSizeCodeRight).Stringified();
          } catch (Exception) {
            strAuxRight = ShoeSizeCodeRight.ToString();
          }
          strAuxLeft = strAuxRight;
        } else {
          // If either side cannot be stringified, both fall back to plain numbers so the two
          // halves use the same notation.
          try {
            strAuxLeft = ((PlantaPressVariants)ShoeSizeCodeLeft).Stringified();
            strAuxRight = ((PlantaPressVariants)ShoeSizeCodeRight).Stringified();
          } catch (Exception) {
            strAuxLeft = ShoeSizeCodeLeft.ToString();
            strAuxRight = ShoeSizeCodeRight.ToString();
          }
        }
        return string.Concat(strAuxLeft, LeftRightSeperator.ToString(), strAuxRight);
      }

      set {
        int nShoeSizeCodeLeft = -1;
        int nShoeSizeCodeRight = -1;

        if (value != null && value != "") {
          string[] aAux = value.Split(LeftRightSeperator);
          // A single part applies to both sides, and with two or more parts only the first two are
          // read.
          if (aAux.Length == 1) {
            int nAux;
            PlantaPressVariants ppvAux = ConvertStringToPlantaPressVariant(aAux[0]);
            // PlantaPressVariants.Unknown also serves as the not-found result, so a part naming
            // Unknown itself falls through to the integer parse.
            if (ppvAux != PlantaPressVariants.Unknown) {
              nShoeSizeCodeLeft = (int)ppvAux;
              nShoeSizeCodeRight = (int)ppvAux;
            } else if (int.TryParse(aAux[0], out nAux)) {
              nShoeSizeCodeLeft = nAux;
              nShoeSizeCodeRight = nAux;
            }
          } else if (aAux.Length >= 2) {
            int nAux;
            PlantaPressVariants ppvAux = ConvertStringToPlantaPressVariant(aAux[0]);
            if (ppvAux != PlantaPressVariants.Unknown) {
              nShoeSizeCodeLeft = (int)ppvAux;
            } else if (int.TryParse(aAux[0], out nAux)) {
              nShoeSizeCodeLeft = nAux;
            }

            int nAuxInt;
            PlantaPressVariants ppvAuxRight = ConvertStringToPlantaPressVariant(aAux[1]);
            if (ppvAuxRight != PlantaPressVariants.Unknown) {
              nShoeSizeCodeRight = (int)ppvAuxRight;
            } else if (int.TryParse(aAux[1], out nAuxInt)) {
              nShoeSizeCodeRight = nAuxInt;
            }
          }
        }
        // A part that is neither a known name nor an integer leaves its side at -1, and a null or
        // empty value clears both sides. Each assignment below raises its own notification plus
        // ShoeSizeCodesText, which is then raised once more.
        ShoeSizeCodeLeft = nShoeSizeCodeLeft;
        ShoeSizeCodeRight = nShoeSizeCodeRight;
        NotifyPropertyChanged();
      }
    }

    public int ShoeSizeCodeLeft
    {
      get { return m_nShoeSizeCodeLeft; }
      set {
        m_nShoeSizeCodeLeft = value;
        NotifyPropertyChanged();
        NotifyPropertyChanged("ShoeSizeCodesText");
      }
    }

    public int ShoeSizeCodeRight
    {
      get { return m_nShoeSizeCodeRight; }
      set {
        m_nShoeSizeCodeRight = value;
        NotifyPropertyChanged();
        NotifyPropertyChanged("ShoeSizeCodesText");

      }
    }

    /// <summary>
    /// The separator is used both for splitting and for joining, so a subclass that overrides it
    /// changes both directions together. The private setter is reached only from the copy
    /// constructor.
    /// </summary>
    protected virtual char LeftRightSeperator
    {
      get { return m_cLeftRightSeperator; }
      private set {
        m_cLeftRightSeperator = value;
        NotifyPropertyChanged("ShoeSizeCodeLeft");
        NotifyPropertyChanged("ShoeSizeCodeRight");
        NotifyPropertyChanged("ShoeSizeCodesText");
      }
    }

    public static PlantaPressVariants ConvertStringToPlantaPressVariant(string strShoeSize)
    {
      foreach (PlantaPressVariants ppvAux in Enum.GetValues(typeof(PlantaPressVariants))) {
        string str = ppvAux.Stringified();
        // The comparison ignores case. If two values stringify alike, the one Enum.GetValues
        // yields first, the lowest underlying value, wins.
        if (strShoeSize.ToLower() == str.ToLower()) {
          return ppvAux;
        }
      }
      return PlantaPressVariants.Unknown;
    }
  }
}
