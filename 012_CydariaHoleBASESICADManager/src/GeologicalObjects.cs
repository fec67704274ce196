/*
 * Classes that XmlSerializer maps onto a GeologicalObjects XML document, which holds repeated
 * cross_section elements and an objecttype attribute. Each cross section carries a wrapped list of
 * coordinate elements and repeated line elements, and each line holds repeated vertex elements.
 * The classes only store values. Reading an XML document fills this object graph, and writing the
 * graph produces the same element and attribute layout. Element and attribute names come from the
 * serialization attributes, not from the property names.
 */
using System;
using System.Xml.Serialization;

/// <summary>
/// AnonymousType keeps this type from being emitted as a named schema type. The root element has no
/// namespace, and IsNullable=false means a null root is not written with xsi:nil.
/// </summary>
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
[System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
public class GeologicalObjects {
    
    private GeologicalObjectsCross_Section[] cross_sectionField;
    
    private string objecttypeField;
    
    /// <summary>
    /// XmlElement on an array writes the items as repeated cross_section children with no wrapper
    /// element. A null array writes no children.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("cross_section")]
    public GeologicalObjectsCross_Section[] CrossSection {
        get {
            return this.cross_sectionField;
        }
        set {
            this.cross_sectionField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute("objecttype")]
    public string Objecttype {
        get {
            return this.objecttypeField;
        }
        set {
            this.objecttypeField = value;
        }
    }
}

[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class GeologicalObjectsCross_Section {
    
    private GeologicalObjectsCross_SectionCoordinate[] section_map_positionsField;
    
    private GeologicalObjectsCross_SectionLine[] lineField;
    
    private ulong goidField;
    
    private string nameField;
    
    private bool segmentField;
    
    private decimal segmentEndField;
    
    private decimal segmentStartField;
    
    private int versionField;
    
    /// <summary>
    /// Without XmlElement, the array is wrapped in a section_map_positions element and each item
    /// becomes a coordinate child. IsNullable=false stops null items from being written as xsi:nil
    /// entries.
    /// </summary>
    [System.Xml.Serialization.XmlArrayItemAttribute(ElementName="coordinate", IsNullable=false)]
    public GeologicalObjectsCross_SectionCoordinate[] section_map_positions {
        get {
            return this.section_map_positionsField;
        }
        set {
            this.section_map_positionsField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("line")]
    public GeologicalObjectsCross_SectionLine[] Line {
        get {
            return this.lineField;
        }
        set {
            this.lineField = value;
        }
    }
    
    /// <summary>
    /// The attribute text must parse as an unsigned 64-bit integer, or deserialization throws.
    /// </summary>
    [System.Xml.Serialization.XmlAttributeAttribute("goid")]
    public ulong Goid {
        get {
            return this.goidField;
        }
        set {
            this.goidField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute("name")]
    public string Name {
        get {
            return this.nameField;
        }
        set {
            this.nameField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute("segment")]
    public bool Segment {
        get {
            return this.segmentField;
        }
        set {
            this.segmentField = value;
        }
    }
    
    /// <summary>
    /// Hyphenated attribute names cannot be C# identifiers, so the property names differ from them.
    /// Decimal values use the invariant XML number format, so "12.5" parses and "12,5" does not.
    /// </summary>
    [System.Xml.Serialization.XmlAttributeAttribute("segment-end")]
    public decimal SegmentEnd {
        get {
            return this.segmentEndField;
        }
        set {
            this.segmentEndField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute("segment-start")]
    public decimal SegmentStart {
        get {
            return this.segmentStartField;
        }
        set {
            this.segmentStartField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute("version")]
    public int Version {
        get {
            return this.versionField;
        }
        set {
            this.versionField = value;
        }
    }
}

[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class GeologicalObjectsCross_SectionCoordinate {
    
    private decimal xField;
    
    private decimal yField;
    
    /// <summary>
    /// An sbyte only holds -128 to 127, so a bhid outside that range fails to deserialize.
    /// </summary>
    private sbyte bhIdField;
    
    private bool bhIdFieldSpecified;
    
    [System.Xml.Serialization.XmlAttributeAttribute("x")]
    public decimal X {
        get {
            return this.xField;
        }
        set {
            this.xField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute("y")]
    public decimal Y {
        get {
            return this.yField;
        }
        set {
            this.yField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute("bhid")]
    public sbyte BhId {
        get {
            return this.bhIdField;
        }
        set {
            this.bhIdField = value;
        }
    }
    
    /// <summary>
    /// XmlIgnore keeps this flag out of the XML itself. XmlSerializer treats a property named
    /// BhIdSpecified as the presence flag for BhId. It writes bhid only when the flag is true, and
    /// it sets the flag to true when the attribute is read. The flag defaults to false, so a BhId
    /// set without it is never written.
    /// </summary>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    [System.Xml.Serialization.XmlAttributeAttribute("bhidSpecified")]
    public bool BhIdSpecified {
        get {
            return this.bhIdFieldSpecified;
        }
        set {
            this.bhIdFieldSpecified = value;
        }
    }
}

[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class GeologicalObjectsCross_SectionLine {
    
    private GeologicalObjectsCross_SectionLineVertex[] vertexField;
    
    private sbyte goIdField;
    
    private string nameField;
    
    [System.Xml.Serialization.XmlElementAttribute("vertex")]
    public GeologicalObjectsCross_SectionLineVertex[] Vertex {
        get {
            return this.vertexField;
        }
        set {
            this.vertexField = value;
        }
    }
    
    /// <summary>
    /// This goid is an sbyte, so its range is -128 to 127, unlike the ulong goid on cross sections.
    /// A value such as 300 makes deserialization throw.
    /// </summary>
    [System.Xml.Serialization.XmlAttributeAttribute("goid")]
    public sbyte GoId {
        get {
            return this.goIdField;
        }
        set {
            this.goIdField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute("name")]
    public string Name {
        get {
            return this.nameField;
        }
        set {
            this.nameField = value;
        }
    }
}

[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class GeologicalObjectsCross_SectionLineVertex {
    
    private byte categoryField;
    
    private decimal wField;
    
    private decimal zField;
    
    private string snapField;
    
    /// <summary>
    /// The category attribute must fit in a byte, 0 to 255.
    /// </summary>
    [System.Xml.Serialization.XmlAttributeAttribute("category")]
    public byte Category {
        get {
            return this.categoryField;
        }
        set {
            this.categoryField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute("w")]
    public decimal W {
        get {
            return this.wField;
        }
        set {
            this.wField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute("z")]
    public decimal Z {
        get {
            return this.zField;
        }
        set {
            this.zField = value;
        }
    }
    
    /// <summary>
    /// Snap is kept as raw attribute text. When it is null, the attribute is left out on output.
    /// </summary>
    [System.Xml.Serialization.XmlAttributeAttribute("snap")]
    public string Snap {
        get {
            return this.snapField;
        }
        set {
            this.snapField = value;
        }
    }
}
