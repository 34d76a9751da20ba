<?xml version="1.0" encoding="utf-8"?>
<!--
  Stand-in for OMML2MML.XSL, the OMML (Office Math Markup Language) to MathML stylesheet that
  Microsoft Office installs. CaldaRa embeds this file as CaldaRa.Resources.OMML2MML.XSL.
  Input: one top-level m: element of a Word document (m:oMath, m:oMathPara, or m:mathPr, which
  gives an empty mml:math) under a w:document root. Output: one mml:math element.
  Covered: m:oMathPara, m:oMath, m:r/m:t (split into mi, mn, mo; m:nor gives mtext, m:sty gives
  mathvariant), m:f, m:sSup, m:sSub, m:sSubSup, m:rad, m:acc, m:bar, m:d, m:nary, m:m.
  Other m: elements give only the content of their children.
-->
<xsl:stylesheet version="1.0"
  xmlns:xsl="http://www.w3.org/1999/XSL/Transform"
  xmlns:m="http://schemas.openxmlformats.org/officeDocument/2006/math"
  xmlns:mml="http://www.w3.org/1998/Math/MathML"
  exclude-result-prefixes="m">
  <xsl:output method="xml" omit-xml-declaration="yes" indent="no"/>

  <!-- Characters that become mo; spaces are dropped. -->
  <xsl:variable name="operators" select="'+-=&lt;&gt;()[]{}|,.;:!/*&#x2212;&#x00B1;&#x2213;&#x00D7;&#x00F7;&#x00B7;&#x2264;&#x2265;&#x2260;&#x2248;&#x2261;&#x221D;&#x221E;&#x2202;&#x2207;&#x2211;&#x220F;&#x222B;&#x2208;&#x2209;&#x2282;&#x2283;&#x222A;&#x2229;&#x2192;&#x2190;&#x2194;&#x21D2;&#x21D4;&#x2032;&#x2033;&#x2026;'"/>

  <xsl:template match="/">
    <mml:math>
      <xsl:apply-templates select="*/m:oMath | */m:oMathPara/m:oMath"/>
    </mml:math>
  </xsl:template>

  <xsl:template match="text()"/>

  <xsl:template match="m:r">
    <xsl:variable name="text">
      <xsl:for-each select="m:t"><xsl:value-of select="."/></xsl:for-each>
    </xsl:variable>
    <xsl:choose>
      <xsl:when test="m:rPr/m:nor[not(@m:val) or @m:val='1' or @m:val='on' or @m:val='true']">
        <mml:mtext><xsl:value-of select="$text"/></mml:mtext>
      </xsl:when>
      <xsl:otherwise>
        <xsl:call-template name="tokens">
          <xsl:with-param name="s" select="string($text)"/>
          <xsl:with-param name="sty" select="string(m:rPr/m:sty/@m:val)"/>
        </xsl:call-template>
      </xsl:otherwise>
    </xsl:choose>
  </xsl:template>

  <!-- Splits run text: a run of digits (and points after them) is one mn, an operator one mo,
       any other character one mi. -->
  <xsl:template name="tokens">
    <xsl:param name="s"/>
    <xsl:param name="sty"/>
    <xsl:if test="$s != ''">
      <xsl:variable name="c" select="substring($s, 1, 1)"/>
      <xsl:variable name="len">
        <xsl:choose>
          <xsl:when test="contains('0123456789', $c)">
            <xsl:variable name="stop" select="substring(translate($s, '0123456789.', ''), 1, 1)"/>
            <xsl:choose>
              <xsl:when test="$stop = ''"><xsl:value-of select="string-length($s)"/></xsl:when>
              <xsl:otherwise><xsl:value-of select="string-length(substring-before($s, $stop))"/></xsl:otherwise>
            </xsl:choose>
          </xsl:when>
          <xsl:otherwise>1</xsl:otherwise>
        </xsl:choose>
      </xsl:variable>
      <xsl:choose>
        <xsl:when test="$c = ' '"/>
        <xsl:when test="contains('0123456789', $c)">
          <mml:mn><xsl:value-of select="substring($s, 1, $len)"/></mml:mn>
        </xsl:when>
        <xsl:when test="contains($operators, $c)">
          <mml:mo><xsl:value-of select="$c"/></mml:mo>
        </xsl:when>
        <xsl:otherwise>
          <mml:mi>
            <xsl:choose>
              <xsl:when test="$sty = 'p'"><xsl:attribute name="mathvariant">normal</xsl:attribute></xsl:when>
              <xsl:when test="$sty = 'b'"><xsl:attribute name="mathvariant">bold</xsl:attribute></xsl:when>
              <xsl:when test="$sty = 'bi'"><xsl:attribute name="mathvariant">bold-italic</xsl:attribute></xsl:when>
            </xsl:choose>
            <xsl:value-of select="$c"/>
          </mml:mi>
        </xsl:otherwise>
      </xsl:choose>
      <xsl:call-template name="tokens">
        <xsl:with-param name="s" select="substring($s, $len + 1)"/>
        <xsl:with-param name="sty" select="$sty"/>
      </xsl:call-template>
    </xsl:if>
  </xsl:template>

  <xsl:template match="m:f">
    <mml:mfrac>
      <mml:mrow><xsl:apply-templates select="m:num/*"/></mml:mrow>
      <mml:mrow><xsl:apply-templates select="m:den/*"/></mml:mrow>
    </mml:mfrac>
  </xsl:template>

  <xsl:template match="m:sSup">
    <mml:msup>
      <mml:mrow><xsl:apply-templates select="m:e/*"/></mml:mrow>
      <mml:mrow><xsl:apply-templates select="m:sup/*"/></mml:mrow>
    </mml:msup>
  </xsl:template>

  <xsl:template match="m:sSub">
    <mml:msub>
      <mml:mrow><xsl:apply-templates select="m:e/*"/></mml:mrow>
      <mml:mrow><xsl:apply-templates select="m:sub/*"/></mml:mrow>
    </mml:msub>
  </xsl:template>

  <xsl:template match="m:sSubSup">
    <mml:msubsup>
      <mml:mrow><xsl:apply-templates select="m:e/*"/></mml:mrow>
      <mml:mrow><xsl:apply-templates select="m:sub/*"/></mml:mrow>
      <mml:mrow><xsl:apply-templates select="m:sup/*"/></mml:mrow>
    </mml:msubsup>
  </xsl:template>

  <!-- A radical whose degree is empty (Word writes m:degHide with it) is a square root. -->
  <xsl:template match="m:rad">
    <xsl:choose>
      <xsl:when test="m:deg/*[not(self::m:ctrlPr)]">
        <mml:mroot>
          <mml:mrow><xsl:apply-templates select="m:e/*"/></mml:mrow>
          <mml:mrow><xsl:apply-templates select="m:deg/*"/></mml:mrow>
        </mml:mroot>
      </xsl:when>
      <xsl:otherwise>
        <mml:msqrt><xsl:apply-templates select="m:e/*"/></mml:msqrt>
      </xsl:otherwise>
    </xsl:choose>
  </xsl:template>

  <!-- The accent mark defaults to the combining circumflex, as in OMML. -->
  <xsl:template match="m:acc">
    <mml:mover accent="true">
      <mml:mrow><xsl:apply-templates select="m:e/*"/></mml:mrow>
      <mml:mo>
        <xsl:choose>
          <xsl:when test="m:accPr/m:chr"><xsl:value-of select="m:accPr/m:chr/@m:val"/></xsl:when>
          <xsl:otherwise>&#x0302;</xsl:otherwise>
        </xsl:choose>
      </mml:mo>
    </mml:mover>
  </xsl:template>

  <!-- m:bar: overbar (pos top) or underbar (the OMML default). -->
  <xsl:template match="m:bar">
    <xsl:choose>
      <xsl:when test="m:barPr/m:pos/@m:val = 'top'">
        <mml:mover accent="true">
          <mml:mrow><xsl:apply-templates select="m:e/*"/></mml:mrow>
          <mml:mo>&#x00AF;</mml:mo>
        </mml:mover>
      </xsl:when>
      <xsl:otherwise>
        <mml:munder accentunder="true">
          <mml:mrow><xsl:apply-templates select="m:e/*"/></mml:mrow>
          <mml:mo>_</mml:mo>
        </mml:munder>
      </xsl:otherwise>
    </xsl:choose>
  </xsl:template>

  <!-- Delimiters: OMML defaults "(" ")" and separator "|"; an empty m:val means no character. -->
  <xsl:template match="m:d">
    <mml:mfenced>
      <xsl:attribute name="open">
        <xsl:choose>
          <xsl:when test="m:dPr/m:begChr"><xsl:value-of select="m:dPr/m:begChr/@m:val"/></xsl:when>
          <xsl:otherwise>(</xsl:otherwise>
        </xsl:choose>
      </xsl:attribute>
      <xsl:attribute name="close">
        <xsl:choose>
          <xsl:when test="m:dPr/m:endChr"><xsl:value-of select="m:dPr/m:endChr/@m:val"/></xsl:when>
          <xsl:otherwise>)</xsl:otherwise>
        </xsl:choose>
      </xsl:attribute>
      <xsl:attribute name="separators">
        <xsl:choose>
          <xsl:when test="m:dPr/m:sepChr"><xsl:value-of select="m:dPr/m:sepChr/@m:val"/></xsl:when>
          <xsl:otherwise>|</xsl:otherwise>
        </xsl:choose>
      </xsl:attribute>
      <xsl:for-each select="m:e">
        <mml:mrow><xsl:apply-templates select="*"/></mml:mrow>
      </xsl:for-each>
    </mml:mfenced>
  </xsl:template>

  <!-- N-ary operator (the integral sign by default) with its limits, then its operand. Limits
       sit under/over unless m:limLoc says subSup; without m:limLoc an integral takes subSup.
       An empty limit (Word writes m:subHide/m:supHide with it) is left out. -->
  <xsl:template match="m:nary">
    <xsl:variable name="chr">
      <xsl:choose>
        <xsl:when test="m:naryPr/m:chr"><xsl:value-of select="m:naryPr/m:chr/@m:val"/></xsl:when>
        <xsl:otherwise>&#x222B;</xsl:otherwise>
      </xsl:choose>
    </xsl:variable>
    <xsl:variable name="side" select="m:naryPr/m:limLoc/@m:val = 'subSup' or (not(m:naryPr/m:limLoc) and contains('&#x222B;&#x222C;&#x222D;&#x222E;', $chr))"/>
    <xsl:variable name="sub" select="boolean(m:sub/*[not(self::m:ctrlPr)])"/>
    <xsl:variable name="sup" select="boolean(m:sup/*[not(self::m:ctrlPr)])"/>
    <xsl:variable name="name">
      <xsl:choose>
        <xsl:when test="$sub and $sup and $side">msubsup</xsl:when>
        <xsl:when test="$sub and $sup">munderover</xsl:when>
        <xsl:when test="$sub and $side">msub</xsl:when>
        <xsl:when test="$sub">munder</xsl:when>
        <xsl:when test="$sup and $side">msup</xsl:when>
        <xsl:when test="$sup">mover</xsl:when>
      </xsl:choose>
    </xsl:variable>
    <mml:mrow>
      <xsl:choose>
        <xsl:when test="$name = ''">
          <mml:mo><xsl:value-of select="$chr"/></mml:mo>
        </xsl:when>
        <xsl:otherwise>
          <xsl:element name="mml:{$name}" namespace="http://www.w3.org/1998/Math/MathML">
            <mml:mo><xsl:value-of select="$chr"/></mml:mo>
            <xsl:if test="$sub"><mml:mrow><xsl:apply-templates select="m:sub/*"/></mml:mrow></xsl:if>
            <xsl:if test="$sup"><mml:mrow><xsl:apply-templates select="m:sup/*"/></mml:mrow></xsl:if>
          </xsl:element>
        </xsl:otherwise>
      </xsl:choose>
      <mml:mrow><xsl:apply-templates select="m:e/*"/></mml:mrow>
    </mml:mrow>
  </xsl:template>

  <xsl:template match="m:m">
    <mml:mtable>
      <xsl:for-each select="m:mr">
        <mml:mtr>
          <xsl:for-each select="m:e">
            <mml:mtd><xsl:apply-templates select="*"/></mml:mtd>
          </xsl:for-each>
        </mml:mtr>
      </xsl:for-each>
    </mml:mtable>
  </xsl:template>
</xsl:stylesheet>
