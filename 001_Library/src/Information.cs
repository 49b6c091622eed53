/*
 * Stores an editable name and value with an identifier and local creation time fixed at
 * construction.
 */
using System;

namespace Library {
  public class Information {
    public string Name { get; set; }
    public string Value { get; set; }
    public Guid UniqueId { get; private set; }
    public DateTime TimeStamp { get; private set; }

    public Information(string name, string value) {
      UniqueId = Guid.NewGuid();
      TimeStamp = DateTime.Now;
      Name = name;
      Value = value;
    }

    public override string ToString() {
      // Doubled braces print literal braces around the identifier.
      return string.Format("{0}: {1}, {2} {{{3}}}", Name, Value, TimeStamp, UniqueId);
    }
  }
}
