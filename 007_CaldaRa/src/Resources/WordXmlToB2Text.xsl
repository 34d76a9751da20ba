<?xml version="1.0" encoding="utf-8"?>
<!--
  WordXmlToB2Text.xsl : WordXmlProcessor と B2 変換クラスで加工した Word 文書の XML を MC-B2 テキストにする。
  (WordConverter.TransformXml が適用し、GetFinalB2Text が BOM・改行なしスペース・テキストボックス合図を整える)

  MC-B2 テキストの書式
  - ファイル: UTF-16 LE (BOM 付き)。1 段落を 1 行とし、行末は CRLF。
  - 段落: 行頭に段落スタイルタグ <"スタイル名">。スタイル名は p の pa_class、co_class (目次)、
    in_class (索引)、fi_class (図表目次)、ca_class (図表番号) のうち最初にある属性の値。
    omit-output="Yes" の段落と、スタイル属性の無い段落はタグを付けない。
    タグの直後に行属性コマンド <L 属性> (b2_style 属性の値 = B2LineAttr.ToB2CmdString。例 <L al=left>、
    閉じタグなし) を置き、本文が続く。
  - 表組 (tb_class のある table): 表の開始行 <"表AA_開始">、行 (tr_class) ごとに行の行 <"表AA_行">、
    続けてセルの段落を 1 段落 1 行 (セルの先頭段落は <"表AA_こま01">、継続段落は <"表AA_こま01_k01">)。
    表の終わりは次の表以外の段落。tb_class の無い表は、中の段落を普通の段落として出力する。
  - 本文中のコマンド: <名前> または <名前 属性> で始め、</名前> で閉じる。
      文字スタイル   <C 名前>…<C /名前>   (ch_class。注釈タグ <C F_太字>…<C /F_太字> なども同じ形)
      文字属性       <J 属性>…</J>       (B2CharAttr.ToB2CmdString。例 <J f="ＭＳ ゴシック"> <J b=bold>)
      欧文斜体       \_i…\/
      マクロ         <M 名前> / <M 名前 引数="値">  (見出しの <M 見出し_s>…<M 見出し_e>、
                     フィル <M フィル_クラス>、箇条書き <M 箇条書き1 行頭文字="・"> = macro_name)
      脚注           <SFX1>脚注の本文</SFX1>、文末脚注 <SFX2>…</SFX2>  (参照位置に置く)
      下線           <UL>…</UL>、縦組みのマスター文書では <UL dir="tb">…</UL>
      取り消し線     <DL>…</DL>
      上付き・下付き <SUP>…</SUP>、<SUB>…</SUB>
      ルビ           <RUB r="ルビ文字">親文字</RUB>
      割注           <WARI>割注の文字</WARI>  (Word の「2 行で 1 行」)
      段落内の改行   <BR>、改ページ <PB>  (閉じタグなし)
      数式           <MATH>B2数式</MATH> (数式文字は \_mri 等 + 4桁の16進コード)、グループ囲み <G>…</G>
      図版           <FIG f="文書名_図表\画像ファイル名"> (代替テキストの画像を使う設定で画像フォルダ名の指定があれば、フォルダはその名前)、
                     縮小した図版は <FIG f="…" wid=幅 hei=高さ> (縮小サイズの単位。例 wid=75pt hei=37.5pt)
  - エスケープ: 本文の文字「\」「<」「>」は前に「\」を付ける (\\ \< \>)。コマンドは XML の CDATA として
    置かれ (WordXmlProcessor が入れるものは要素 b2cmd の中)、そのまま出力される
    (WordXmlProcessor.EscapeAllNodeText はテキストだけを対象にする)。
-->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="text"/>

  <xsl:template match="/">
    <xsl:apply-templates select="//body" mode="block"/>
  </xsl:template>

  <!-- ブロック: 段落・表組を 1 行ずつ出力し、それ以外の要素は中を見る -->
  <xsl:template match="*" mode="block">
    <xsl:apply-templates mode="block"/>
  </xsl:template>

  <xsl:template match="text()|head|style|script|xml" mode="block"/>

  <xsl:template match="p" mode="block">
    <xsl:call-template name="line-break"/>
    <xsl:call-template name="style-tag">
      <xsl:with-param name="name">
        <xsl:choose>
          <xsl:when test="@omit-output='Yes'"/>
          <xsl:when test="@pa_class"><xsl:value-of select="@pa_class"/></xsl:when>
          <xsl:when test="@co_class"><xsl:value-of select="@co_class"/></xsl:when>
          <xsl:when test="@in_class"><xsl:value-of select="@in_class"/></xsl:when>
          <xsl:when test="@fi_class"><xsl:value-of select="@fi_class"/></xsl:when>
          <xsl:when test="@ca_class"><xsl:value-of select="@ca_class"/></xsl:when>
        </xsl:choose>
      </xsl:with-param>
    </xsl:call-template>
    <xsl:value-of select="@b2_style"/>
    <xsl:apply-templates/>
  </xsl:template>

  <xsl:template match="table[@tb_class]" mode="block">
    <xsl:call-template name="line-break"/>
    <xsl:call-template name="style-tag">
      <xsl:with-param name="name" select="@tb_class"/>
    </xsl:call-template>
    <xsl:for-each select=".//tr[generate-id(ancestor::table[1]) = generate-id(current())]">
      <xsl:if test="@tr_class">
        <xsl:text>&#13;&#10;</xsl:text>
        <xsl:call-template name="style-tag">
          <xsl:with-param name="name" select="@tr_class"/>
        </xsl:call-template>
      </xsl:if>
      <xsl:apply-templates select="td|th" mode="block"/>
    </xsl:for-each>
  </xsl:template>

  <!-- 行の区切り: 2 行目以降の行の前に CRLF (最後の行の CRLF は WordConverter.GetFinalB2Text が付ける) -->
  <xsl:template name="line-break">
    <xsl:if test="preceding::p or ancestor::p or ancestor::table[@tb_class]">
      <xsl:text>&#13;&#10;</xsl:text>
    </xsl:if>
  </xsl:template>

  <xsl:template name="style-tag">
    <xsl:param name="name"/>
    <xsl:if test="string($name) != ''">
      <xsl:value-of select="concat('&lt;&quot;', $name, '&quot;&gt;')"/>
    </xsl:if>
  </xsl:template>

  <!-- 段落の中: テキストと CDATA のコマンドはそのまま、要素は中を出力する -->
  <xsl:template match="*[@ch_class]" priority="1">
    <xsl:value-of select="concat('&lt;C ', @ch_class, '&gt;')"/>
    <xsl:apply-templates/>
    <xsl:value-of select="concat('&lt;C /', @ch_class, '&gt;')"/>
  </xsl:template>

  <xsl:template match="span[@macro_name]" priority="2">
    <xsl:value-of select="concat('&lt;M ', @macro_name, '&gt;')"/>
  </xsl:template>

  <xsl:template match="span[@conv_math]" priority="2">
    <xsl:value-of select="concat('&lt;MATH&gt;', @conv_math, '&lt;/MATH&gt;')"/>
  </xsl:template>

  <xsl:template match="u">
    <xsl:text>&lt;UL</xsl:text>
    <xsl:if test="@direction">
      <xsl:value-of select="concat(' dir=&quot;', @direction, '&quot;')"/>
    </xsl:if>
    <xsl:text>&gt;</xsl:text>
    <xsl:apply-templates/>
    <xsl:text>&lt;/UL&gt;</xsl:text>
  </xsl:template>

  <xsl:template match="s|strike">
    <xsl:text>&lt;DL&gt;</xsl:text>
    <xsl:apply-templates/>
    <xsl:text>&lt;/DL&gt;</xsl:text>
  </xsl:template>

  <xsl:template match="sup|sub">
    <xsl:value-of select="concat('&lt;', translate(local-name(), 'supb', 'SUPB'), '&gt;')"/>
    <xsl:apply-templates/>
    <xsl:value-of select="concat('&lt;/', translate(local-name(), 'supb', 'SUPB'), '&gt;')"/>
  </xsl:template>

  <xsl:template match="ruby">
    <xsl:value-of select="concat('&lt;RUB r=&quot;', rt, '&quot;&gt;')"/>
    <xsl:apply-templates select="node()[not(self::rt)]"/>
    <xsl:text>&lt;/RUB&gt;</xsl:text>
  </xsl:template>

  <xsl:template match="br">
    <xsl:choose>
      <xsl:when test="contains(@style, 'page-break-before:always')">&lt;PB&gt;</xsl:when>
      <xsl:otherwise>&lt;BR&gt;</xsl:otherwise>
    </xsl:choose>
  </xsl:template>

  <xsl:template match="head|style|script|xml"/>
</xsl:stylesheet>
