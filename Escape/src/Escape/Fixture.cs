/*
 * Holds one fixture's maker, series, name, accessory text, seven float values and a door flag,
 * each as a plain get/set property over a private field. Two read-only properties derive text from
 * these fields: MakerSeries joins maker and series, and Number pulls a zero-padded number from the
 * end of the name.
 */
#nullable disable

namespace Escape;

/// <summary>
/// 器具を記録するクラスです。
/// This is a class that records fixtures.
/// </summary>
public class Fixture
{
    /// <summary>
    /// Strings start empty rather than null, so MakerSeries and Number work on a freshly built
    /// instance; the floats start at zero and the flag at false.
    /// </summary>
    private string m_Maker = string.Empty;
    private string m_Series = string.Empty;
    private string m_Name = string.Empty;
    private float m_Row = 0.0F;
    private float m_Roh = 0.0F;
    private float m_A = 0.0F;
    private float m_H = 0.0F;
    private float m_UiOrigin = 0.0F;
    private float m_Ui = 0.0F;
    private float m_Eta = 0.0F;
    private string m_Accessory = string.Empty;
    private bool m_IsDoor = false;

    /// <summary>
    /// 製造者を取得または設定します。
    /// Gets or sets the manufacturer.
    /// </summary>
    /// <returns>製造者</returns>
    public string Maker
    {
        get
        {
            return m_Maker;
        }

        set
        {
            m_Maker = value;
        }
    }

    /// <summary>
    /// シリーズを取得または設定します。
    /// Gets or sets the series.
    /// </summary>
    /// <returns>シリーズ</returns>
    public string Series
    {
        get
        {
            return m_Series;
        }

        set
        {
            m_Series = value;
        }
    }

    /// <summary>
    /// 製造者-シリーズを取得します。
    /// Get the manufacturer-series.
    /// </summary>
    /// <returns>製造者-シリーズ</returns>
    public string MakerSeries
    {
        get
        {
            // A series is shown only together with a maker: "A" and "B" give "A･B", maker "A"
            // alone gives "A", and a series with no maker gives an empty string.
            if (m_Maker != string.Empty && m_Series != string.Empty)
                return m_Maker + "･" + m_Series; // U+FF65
            else if (m_Maker != string.Empty)
                return m_Maker;
            else
                return string.Empty;
        }
    }

    /// <summary>
    /// 名前を取得または設定します。
    /// Gets or sets the name.
    /// </summary>
    /// <returns>名前</returns>
    public string Name
    {
        get
        {
            return m_Name;
        }

        set
        {
            m_Name = value;
        }
    }

    public float Row
    {
        get
        {
            return m_Row;
        }

        set
        {
            m_Row = value;
        }
    }

    public float Roh
    {
        get
        {
            return m_Roh;
        }

        set
        {
            m_Roh = value;
        }
    }

    public float A
    {
        get
        {
            return m_A;
        }

        set
        {
            m_A = value;
        }
    }

    public float H
    {
        get
        {
            return m_H;
        }

        set
        {
            m_H = value;
        }
    }

    public float UiOrigin
    {
        get
        {
            return m_UiOrigin;
        }

        set
        {
            m_UiOrigin = value;
        }
    }

    public float Ui
    {
        get
        {
            return m_Ui;
        }

        set
        {
            m_Ui = value;
        }
    }

    public float Eta
    {
        get
        {
            return m_Eta;
        }

        set
        {
            m_Eta = value;
        }
    }

    public string Accessory
    {
        get
        {
            return m_Accessory;
        }

        set
        {
            m_Accessory = value;
        }
    }

    public bool IsDoor
    {
        get
        {
            return m_IsDoor;
        }

        set
        {
            m_IsDoor = value;
        }
    }

    /// <summary>
    /// 器具名-器具番号の器具番号を取り出します。
    /// Takes out the fixture number from "fixture name-fixture number".
    /// </summary>
    /// <returns>器具番号</returns>
    public string Number
    {
        get
        {
            // The ASCII hyphen is searched first and the full-width one only if no ASCII hyphen
            // exists; either way only the first occurrence splits the name.
            int i = m_Name.IndexOf("-");
            if (i == -1) i = m_Name.IndexOf("－");
            if (i != -1)
            {
                // Everything after the hyphen must parse as an int, so "Light-7" yields "007" but
                // "Light-7a" yields an empty string.
                if (int.TryParse(m_Name.Substring(i + 1), out int number))
                {
                    // The "000" format pads to at least three digits without truncating, so 1234
                    // stays "1234".
                    return number.ToString("000");
                }
            }

            // An empty result covers both a name with no hyphen and a suffix that is not a number.
            return string.Empty;
        }
    }
}
